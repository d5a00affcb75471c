using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sells the prize of one inventory tile; InventoryHelper sets its name and price.
/// </summary>
public class SellGame : MonoBehaviour
{
    public string ItemName;
    public int Price;

    public GameObject SaveObj;

    public void Sell()
    {
        MoneyNums.Money += Price;

        // Only this one "name;price" entry leaves the comma-terminated list.
        List<string> things = new List<string>(InventoryHelper.AllSavedThings.Split(','));
        things.Remove(ItemName + ";" + Price);
        InventoryHelper.AllSavedThings = string.Join(",", things);

        Destroy(gameObject);

        SaveObj.GetComponent<SaveGame>().SaveMoney();
    }
}
