using UnityEngine;

/// <summary>
/// Writes what LoadGame.LoadMoney reads back at startup.
/// </summary>
public class SaveGame : MonoBehaviour
{
    public void SaveMoney()
    {
        // Longs are kept as strings, because PlayerPrefs has no long type.
        PlayerPrefs.SetString("MoneyS", MoneyNums.Money.ToString());
        PlayerPrefs.SetString("TotalMoneyS", MoneyNums.TotalMoney.ToString());
        PlayerPrefs.SetInt("CaseOpened", CaseOpenedNums.CaseOpened);
        PlayerPrefs.SetString("AllSavedThings", InventoryHelper.AllSavedThings);
    }
}
