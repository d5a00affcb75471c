/*
 * Builds inventory tiles from "name;price" entries and records each entry in the static
 * AllSavedThings string. AddNewItemInventory splits the entry and finds its sprite by matching the
 * whole entry against AllItemsIDS's Russian or English list. It then sets the tile's SellGame name
 * and price and writes the price label with a currency sign. LoadGame calls it for each saved
 * entry at startup; CloseInventory returns to the home menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryHelper : MonoBehaviour {

    public GameObject Roullete;

    public GameObject AllitemsIdsGameobject;
    public GameObject Inventory;
    public GameObject ItemGameobject;
    /// <summary>
    /// Comma-terminated list such as "A;5,B;10,", shared by all instances and saved elsewhere. It
    /// starts null, and the first += still gives "entry," because concatenation treats null as
    /// empty.
    /// </summary>
    public static string AllSavedThings;

    public GameObject HomeMenu;
    void Start () {
    }

    public void AddNewItemInventory(string itemNamePrice)
    {
       AllItemsIDS allitems = AllitemsIdsGameobject.GetComponent<AllItemsIDS>();

        GameObject obj = Instantiate(ItemGameobject);
        obj.transform.SetParent(Inventory.transform);
        obj.transform.localScale = new Vector3(1, 1, 1);

        SellGame game = obj.GetComponent<SellGame>();
        Image image = obj.GetComponent<Image>();

        Debug.Log(itemNamePrice);

        // Each entry needs a ';' followed by an integer price: without a ';', parts[1] throws, and
        // a non-numeric price makes int.Parse throw. Any fields after the price are ignored.
        string[] parts = itemNamePrice.Split(new char[] { ';' });

        Debug.Log(parts[1]);

        string s_itemName = parts[0];
        int n_itemPrice = int.Parse(parts[1]);


        if (LeanguageHelper.Language=="Russian")
        {
        // The lookup compares the full "name;price" string and stops at the first match. An entry
        // whose price differs from the list keeps the prefab's sprite.
        for (int i = 0; i < allitems.ItemNamePrice.Length; i++)
        {
                if (allitems.ItemNamePrice[i] == itemNamePrice)
                {
                    Debug.Log("Image" + allitems.ItemImage[i].name);
                    image.sprite = allitems.ItemImage[i];
                    break;
                }
        }
        }
            else
            {
                for (int i = 0; i < allitems.ItemNamePriceENG.Length; i++)
                {
                    if (allitems.ItemNamePriceENG[i] == itemNamePrice)
                    {
                        Debug.Log("Image" + allitems.ItemImageENG[i].name);
                        image.sprite = allitems.ItemImageENG[i];
                        break;
                    }
                }
            }
        Debug.Log(PlayerPrefs.GetString("Language"));

        game.ItemName = s_itemName;

            if (LeanguageHelper.Language == "Russian")
            {
                game.Price = n_itemPrice;
            }
            else if(LeanguageHelper.Language == "English")
            {
                Debug.Log("Loooaoa" + n_itemPrice);
                if (PlayerPrefs.GetString("SavedDollars")=="One")
                {
                    Debug.Log("Loooaoa1233" + n_itemPrice);
                    game.Price = n_itemPrice;

                }
                else
                {
                    PlayerPrefs.SetString("SavedDollars", "Two");
                    game.Price = n_itemPrice;

                }
                Debug.Log("Loooaoa" + n_itemPrice);
        }
            
        // The entry is appended in memory; SaveGame.SaveMoney writes it to PlayerPrefs under
        // "AllSavedThings".
        AllSavedThings += itemNamePrice + ",";

        // The label shows the parsed price; a language other than Russian or English leaves the
        // prefab's text unchanged.
        if(LeanguageHelper.Language=="Russian")
            obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = n_itemPrice.ToString()+"₽";
        else if(LeanguageHelper.Language == "English")
                obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = n_itemPrice.ToString()+"$";
            


    }

   public void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            AddNewItemInventory("222;2");
        }
    }

    /// <summary>
    /// Deactivates the object this component sits on and shows the home menu.
    /// </summary>
    public void CloseInventory()
    {
        HomeMenu.SetActive(true);
        gameObject.SetActive(false);

    }
}
