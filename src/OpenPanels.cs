/*
 * Switches between the home, inventory and purchase panels and opens the external pages.
 * OpenInventory toggles on its own InventoryOpen flag, so each call flips between inventory and
 * home and relabels the toggle button by language.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class OpenPanels : MonoBehaviour
{
    public GameObject Home;
    public GameObject Inventory;
    public GameObject Demonstration;
    public GameObject ButtonBuy;
    public Text InventoryText;

    bool InventoryOpen;

    public GameObject IAPPanel;



    public GameObject SaveObj;

    public void ShowHome()
    {
        Home.SetActive(true);
    }

    public void OpenInventory()
    {
        if (!InventoryOpen)
        {
            if (LeanguageHelper.Language == "English")
            {
                InventoryText.text = "Home";
            }
            else if (LeanguageHelper.Language == "Russian")
            {
                InventoryText.text = "Меню";
            }
            Demonstration.SetActive(true);
            // FindGameObjectWithTag skips inactive objects, so Demonstration is shown briefly to
            // find its tagged agree button and clear the listeners bound by a preview. A button
            // with this tag must exist in the panel.
            GameObject g = GameObject.FindGameObjectWithTag("DemonstartionAgreeBtn");
            g.GetComponent<Button>().onClick.RemoveAllListeners();
            Demonstration.SetActive(false);
            Inventory.SetActive(true);
            Home.SetActive(false);
            InventoryOpen = true;
        }
        else
        {
            if (LeanguageHelper.Language == "English")
            {
                InventoryText.text = "Inventory";
            }
            else if (LeanguageHelper.Language=="Russian")
            {
                InventoryText.text = "Инвентарь";
            }
            Demonstration.SetActive(false);
            Inventory.SetActive(false);
            Home.SetActive(true);
            InventoryOpen = false;
        }

    }


    public void OpenIAPPanel()
    {
        IAPPanel.SetActive(true);
    }

    public void OpenCaseSinlulatorGamesLink()
    {
        Application.OpenURL("market://details?id=com.example.gamesapp");
    }

    /// <summary>
    /// The 2000 reward is paid only while the flag is "false"; the flag then becomes "true", and
    /// the flags and balance are saved at once. The achievement report and the page opening happen
    /// on every press.
    /// </summary>
    public void OpenVKGroup()
    {
        Debug.Log(OpenPlayServices.achiveOpenVK);

        if(OpenPlayServices.b_achiveOpenVK=="false")
        {
            OpenPlayServices.b_achiveOpenVK = "true";
            MoneyNums.Money += 2000;
            OpenPlayServices.SaveAchivments();
            SaveGame s_Save = SaveObj.GetComponent<SaveGame>();
            s_Save.SaveMoney();
        }

        OpenPlayServices.GiveAchivment(OpenPlayServices.achiveOpenVK);

        Application.OpenURL("https://vk.com/example_games");
    }

}
