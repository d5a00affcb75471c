/*
 * Chooses the game language, which is kept in the static Language field and in PlayerPrefs under
 * "Language", and rewrites the menu texts for English. In Awake, a saved choice skips the language
 * panel and shows the menu and loading screens. With no saved key, the panel stays up until
 * SelectEnglish or SelectRussian runs. Other scripts compare Language with "Russian" and "English"
 * to pick labels, prices and currency signs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeanguageHelper : MonoBehaviour
{
    /// <summary>
    /// Null until Awake loads a saved value or one of the Select methods sets it.
    /// </summary>
    public static string Language;

    public GameObject LanguagePanel;
    public GameObject BGMenu;
    public GameObject Load;

    public GameObject SaveGameObj;

    [Header("Menu Texts")]
    public Text InventoryText;
    public Text GiveADMoneyText;
    public Text TotalWonText;
    public Text WaitingText;
    public Text DemonstrationAgree;
    public Text DemonstrationCancel;
    public Text AddToInventoryText;
    public GameObject VkBtn;

    public Text CaseOneText;
    public Text CaseTwoText;
    public Text CaseThreeText;
    public Text CaseFourText;
    public Text CaseFiveText;
    public Text CaseSixText;
    public Text CaseSevenText;
    public Text CaseEightText;
    public Text CaseNineText;
    public Text CaseTenText;
    public Text CaseElevenText;
    public Text CaseTwelveText;
    public Text CaseThirteenText;

    /// <summary>
    /// Runs in Awake, ahead of the Start methods of objects loaded with the scene, so LoadGame's
    /// inventory rebuild already sees the saved language.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.HasKey("Language"))
        {
            Language = PlayerPrefs.GetString("Language");
            Debug.Log(Language);
            LanguagePanel.SetActive(false);
            BGMenu.SetActive(true);
            Load.SetActive(true);
        }
        // The scene texts are Russian by default; only English needs rewriting.
        if (Language=="English")
        {
            StartGameLanguage();
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            PlayerPrefs.DeleteKey("Language");
        }
    }

    /// <summary>
    /// Choosing English resets the balance to 10 and writes it to "MoneyS" at once, then saves
    /// through SaveGame; choosing Russian keeps the current balance.
    /// </summary>
    public void SelectEnglish()
    {
        Language = "English";
        PlayerPrefs.SetString("Language", Language);

        MoneyNums.Money = 10;
        
        PlayerPrefs.SetString("MoneyS",MoneyNums.Money.ToString());

        StartGameLanguage();
        LanguagePanel.SetActive(false);
        BGMenu.SetActive(true);
        Load.SetActive(true);

        SaveGame g_Save = SaveGameObj.GetComponent<SaveGame>();
        g_Save.SaveMoney();
    }

    public void SelectRussian()
    {
        Debug.Log("2112");
        Language = "Russian";
        PlayerPrefs.SetString("Language", Language);
        LanguagePanel.SetActive(false);
        BGMenu.SetActive(true);
        Load.SetActive(true);
    }

    /// <summary>
    /// Overwrites the scene's texts with English ones and hides the group button. The bracketed
    /// figures echo the second price table in DemonstrationHelper.DemonstrationOpen, so a price
    /// change there needs the matching label changed here.
    /// </summary>
    void StartGameLanguage()
    {
        InventoryText.text = "Inventory";
        GiveADMoneyText.text = "Get 10 Dollars";
        GiveADMoneyText.fontSize = 72;
        TotalWonText.text = "Total Won:";
        WaitingText.text = "Waiting...";
        DemonstrationAgree.text = "Agree";
        DemonstrationCancel.text = "Cancel";
        AddToInventoryText.text = "Add To Inventory";

        VkBtn.SetActive(false);

        CaseOneText.text = "Case N1 (2)";
        CaseTwoText.text = "Case N2 (10)";
        CaseThreeText.text = "Case N3 (20)";
        CaseFourText.text = "Case With Knives (10)";
        CaseFiveText.text = "Case Car Things (5)";
        CaseSixText.text = "Case IPhone (500)";
        CaseSevenText.text = "Case NoteBooks (1100)";
        CaseEightText.text = "Gaming Case (35)";
        CaseNineText.text = "Case with Cars (34000)";
        CaseTenText.text = "Case with Appliances (1500)";
        CaseElevenText.text = "Case with Apple (1100)";
        CaseTwelveText.text = "Case Jackpot (1400)";
        CaseThirteenText.text = "Case Major (350000)";
    }

}
