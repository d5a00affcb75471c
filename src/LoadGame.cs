/*
 * Restores the saved game at startup: balance, total winnings, cases-opened count and inventory,
 * then sets the ad reward label. LoadMoney moves the old integer keys "Money" and "TotalMoney"
 * into the string keys "MoneyS" and "TotalMoneyS", which are parsed as long. It then rebuilds the
 * inventory by passing each stored "name;price" entry to InventoryHelper.AddNewItemInventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadGame : MonoBehaviour
{
    public GameObject CurrentInv;

    public GameObject Roullete;

    public GameObject Inventory;

    string[] AllThings;

    SellGame sellgame;
    CaseScript caseScript;

    Image image;
    Text gameText;


    public GameObject Save;

    public Text GiveADMoneyText;

    void Start()
    {
        LoadMoney();
        MoneyForAdChange();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.K))
        {
            PlayerPrefs.DeleteAll();
            Debug.Log("DElete");
        }
    }

    void LoadMoney()
    {
        // A negative value under the old integer key is made positive. The key is then deleted and
        // rewritten as "MoneyS", so later launches skip this branch and only read the string key
        // below.
        if (PlayerPrefs.HasKey("Money"))
        {

            MoneyNums.Money = PlayerPrefs.GetInt("Money");
            if (MoneyNums.Money < 0)
            {
                MoneyNums.Money *= -1;
            }
            PlayerPrefs.DeleteKey("Money");
            PlayerPrefs.SetString("MoneyS", MoneyNums.Money.ToString());
        }

        if (PlayerPrefs.HasKey("MoneyS"))
        {
            Debug.Log("11212121");
            MoneyNums.Money = long.Parse(PlayerPrefs.GetString("MoneyS"));
        }

        if (PlayerPrefs.HasKey("TotalMoneyS"))
        {
            MoneyNums.TotalMoney = long.Parse(PlayerPrefs.GetString("TotalMoneyS"));
        }

        if (PlayerPrefs.HasKey("TotalMoney"))
        {
            MoneyNums.TotalMoney = PlayerPrefs.GetInt("TotalMoney");
            if (MoneyNums.TotalMoney < 0)
            {
                MoneyNums.TotalMoney *= -1;
            }
            PlayerPrefs.DeleteKey("TotalMoney");
            PlayerPrefs.SetString("TotalMoneyS", MoneyNums.TotalMoney.ToString());
        }

        if (PlayerPrefs.HasKey("CaseOpened"))
        {
            CaseOpenedNums.CaseOpened = PlayerPrefs.GetInt("CaseOpened");
        }
        

        if (PlayerPrefs.HasKey("AllSavedThings"))
        {
            InventoryHelper i_Inventory = Inventory.GetComponent<InventoryHelper>();
            SplitSavedThingsStrings();
            Debug.Log("Length = "+ AllThings.Length);
            // The saved string ends with a comma, so Split leaves an empty last element, and the
            // loop stops one short of it: "A;5,B;10," gives three parts and two items. Each call
            // also appends the entry to InventoryHelper.AllSavedThings, which rebuilds the
            // in-memory list.
            for (int i = 0; i < (AllThings.Length-1); i++)
            {
                    Debug.Log(AllThings[i]);

                i_Inventory.AddNewItemInventory(AllThings[i]);
                
            }

            if (!PlayerPrefs.HasKey("SavedDollars"))
            {
                PlayerPrefs.SetString("SavedDollars", "One");
            }
        }
    }

    void SplitSavedThingsStrings()
    {
        string s_savestring = PlayerPrefs.GetString("AllSavedThings");

        AllThings = s_savestring.Split(new char[] { ',' });
    }

    /// <summary>
    /// Runs once from Start and only changes the Russian label, by balance band. A value exactly on
    /// a bound, such as 1000000, matches no branch and keeps the current text.
    /// </summary>
    private void MoneyForAdChange()
    {
        if (LeanguageHelper.Language == "Russian")
        {
            if (MoneyNums.Money > 100000 && MoneyNums.Money < 1000000)
            {
                GiveADMoneyText.text = "Получить 5000 рублей";
            }
            else if (MoneyNums.Money > 1000000 && MoneyNums.Money < 10000000)
            {
                GiveADMoneyText.text = "Получить 50000 рублей";
            }
            else if (MoneyNums.Money > 10000000)
            {
                GiveADMoneyText.text = "Получить 100000 рублей";
            }
        }

    }

}
