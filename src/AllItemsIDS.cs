/*
 * Awake flattens the prize tiers of the CaseScript on Roullete into two pairs of parallel arrays,
 * one from ws and one from wsEng. Each case is walked in the order Good, then Low, then Normal.
 * Each item's sprite goes into the image array, and its name and price go into the string array at
 * the same index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AllItemsIDS : MonoBehaviour
{

    public GameObject Roullete;

    /// <summary>
    /// Nothing here allocates these arrays, so each must already hold at least the total item count
    /// of all tiers, or the writes throw IndexOutOfRangeException.
    /// </summary>
    public string[] ItemNamePrice;
    public Sprite[] ItemImage;

    public string[] ItemNamePriceENG;
    public Sprite[] ItemImageENG;

    void Awake()
    {
        GetAllitems();
        GetAllitemsENG();
    }

    void GetAllitems()
    {
        // x runs on across cases. A case with 2 Good, 3 Low and 1 Normal fills slots 0 to 5, and
        // the next case starts at 6.
        int x = 0;
        CaseScript CS = Roullete.GetComponent<CaseScript>();
        for (int i = 0; i <(CS.ws.Length); i++)
        {
            for (int n = 0; n < (CS.ws[i].Good.Length); n++)
            {
                ItemImage[x] = CS.ws[i].Good[n].GameImage;
                // A ';' joins name and price, so an item named Knife priced 150 gives "Knife;150".
                ItemNamePrice[x] = CS.ws[i].Good[n].ItemName + ";" + CS.ws[i].Good[n].ItemPrice;
                x += 1;
            }
            for (int n = 0; n < (CS.ws[i].Low.Length); n++)
            {
                ItemImage[x] = CS.ws[i].Low[n].GameImage;
                ItemNamePrice[x] = CS.ws[i].Low[n].ItemName + ";" + CS.ws[i].Low[n].ItemPrice;
                x += 1;
            }
            for (int n = 0; n < (CS.ws[i].Normal.Length); n++)
            {
                ItemImage[x] = CS.ws[i].Normal[n].GameImage;
                ItemNamePrice[x] = CS.ws[i].Normal[n].ItemName + ";" + CS.ws[i].Normal[n].ItemPrice;
                x += 1;
            }
        }
    }

    void GetAllitemsENG()
    {
        // Loop bounds come from ws but entries are read from wsEng, so each wsEng tier needs at
        // least as many items as the matching ws tier.
        int x = 0;
        CaseScript CS = Roullete.GetComponent<CaseScript>();
        for (int i = 0; i < (CS.ws.Length); i++)
        {
            for (int n = 0; n < (CS.ws[i].Good.Length); n++)
            {
                ItemImageENG[x] = CS.wsEng[i].Good[n].GameImage;
                ItemNamePriceENG[x] = CS.wsEng[i].Good[n].ItemName + ";" + CS.wsEng[i].Good[n].ItemPrice;
                x += 1;
            }
            for (int n = 0; n < (CS.ws[i].Low.Length); n++)
            {
                ItemImageENG[x] = CS.wsEng[i].Low[n].GameImage;
                ItemNamePriceENG[x] = CS.wsEng[i].Low[n].ItemName + ";" + CS.wsEng[i].Low[n].ItemPrice;
                x += 1;
            }
            for (int n = 0; n < (CS.ws[i].Normal.Length); n++)
            {
                ItemImageENG[x] = CS.wsEng[i].Normal[n].GameImage;
                ItemNamePriceENG[x] = CS.wsEng[i].Normal[n].ItemName + ";" + CS.wsEng[i].Normal[n].ItemPrice;
                x += 1;
            }
        }
    }
	
}

/// <summary>
/// Only ItemName, ItemPrice and GameImage are read by the flattening above.
/// </summary>
[System.Serializable]
public class AllItemsInfo
{
    public string ItemName;
    public int ItemPrice;
    public int SellPrice;
    public Sprite GameImage;
    public Sprite GameImage2;
}

/// <summary>
/// One case's prizes by tier; the strip draws each item from Low, Normal or Good.
/// </summary>
[System.Serializable]
public class WSprites
{
    public AllItemsInfo[] Low;
    public AllItemsInfo[] Normal;
    public AllItemsInfo[] Good;
}
