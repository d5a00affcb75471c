using UnityEngine;

/// <summary>
/// Takes the dropped prize: counts it into the total won and goes back to the menu.
/// </summary>
public class TakeItHelper : MonoBehaviour
{
    public GameObject Roullete;

    /// <summary>
    /// Set by CaseScript to the prize's price when the strip stops.
    /// </summary>
    public int SellPrice;

    public void TakeIt()
    {
        CaseScript caseScrpt = Roullete.GetComponent<CaseScript>();

        MoneyNums.TotalMoney += SellPrice;

        caseScrpt.dropPan.SetActive(false);
        Roullete.SetActive(false);
        caseScrpt.Home.SetActive(true);
        caseScrpt.Header.SetActive(true);
        caseScrpt.TotalWon.SetActive(true);
        caseScrpt.InventoryText.SetActive(true);

        // The strip goes back to the offsets that CaseScript.Start stored.
        RectTransform rect = caseScrpt.sp.GetComponent<RectTransform>();
        rect.offsetMin = caseScrpt.ScrollPanelPos;
        rect.offsetMax = caseScrpt.ScrollPanelRight;

        caseScrpt.SaveObj.GetComponent<SaveGame>().SaveMoney();
        OpenPlayServices.LeaderboardAdd();
    }
}
