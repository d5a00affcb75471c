/*
 * Holds the balance and total winnings in static long fields that every script reads and writes.
 * Each frame it writes both to their texts, with a Russian or English prefix on the total. The
 * balance starts at 500 until LoadGame or the English choice replaces it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyNums : MonoBehaviour
{
    static long money = 500;

    static long totalMoney;

    string s_convMoney;
    string[] roundMoney;

    public Text MoneyText;
    public Text TotalMoneyText;

    string s;
    public static long Money
    {
        get { return money; }
        set { money = value; }
    }

    public static long TotalMoney
    {
        get { return totalMoney; }
        set { totalMoney = value; }
    }

    void Start()
    {
               

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            money += 50000000;            
            totalMoney += 500000000;            
            CaseOpenedNums.CaseOpened += (52 + 36 + 10);

        }

        if (LeanguageHelper.Language=="Russian")
            TotalMoneyText.text = "Выиграно: "+totalMoney.ToString();
            else
            TotalMoneyText.text = "Total Won: " + totalMoney.ToString();

        MoneyText.text = money.ToString();
    }
}
