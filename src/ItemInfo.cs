/*
 * Holds one item's name, prices, ID and second sprite as inspector data.
 */
using UnityEngine;

public class ItemInfo : MonoBehaviour {

    public string ItemName;
    public int ItemPrice;
    public int SellPrice;
    public int ID;

    public Sprite ItemImage2;
}
