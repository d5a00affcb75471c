/*
 * Runs a case-opening roulette. OpenCase charges the case price for the current language, updates
 * open counters and achievements, then builds a strip of 50 random items from the case's Low,
 * Normal and Good tiers and sets openCase. Update then scrolls that strip with a decaying speed
 * and casts a ray upward from (0,-1). It plays a tick for each item that passes under the ray, and
 * once the speed reaches zero it takes the item under the ray as the drop, shows it and adds it to
 * the inventory. The ws and wsEng tables hold the case contents, and the ContextMenu methods
 * rewrite those tables from the component's menu.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CaseScript : MonoBehaviour {
    /// <summary>
    /// Shared by every instance; true while the strip is spinning, set by OpenCase and cleared by
    /// Update once a drop is taken.
    /// </summary>
    public static bool openCase = false;
    /// <summary>
    /// Horizontal shift of the strip per frame in offset units; a negative value moves it toward
    /// -x. OpenCase resets it to -20 and Update eases it to 0.
    /// </summary>
    float scrollSpeed = -20f;

    int admob_count;
    public float ScrollSpeed
    {
        get { return scrollSpeed; }
        set { scrollSpeed = value; }
    }

    public GameObject[] prefabs;
    public GameObject sp;
    public GameObject Home;
    public GameObject Header;
    public GameObject InventoryText;
    public GameObject TotalWon;

    public GameObject CaseBuyPanel;
    public GameObject CaseBuyPanel_1;
    public GameObject CaseBuyPanel_2;
    public GameObject CaseBuyPanel_3;
    public GameObject CaseBuyPanel_4;
    public GameObject CaseBuyPanel_5;
    public GameObject CaseBuyPanel_6;
    public WSprites[] ws;
    public WSprites[] wsEng;
    public Image[] prefabsImages;
    public Image finalDrop;
    public GameObject dropPan;
    public Text DropText;
    public Text DropNameText;

    /// <summary>
    /// Index into ws or wsEng chosen by OpenCase and read by both strip builders.
    /// </summary>
    int currentCase;    
    AudioSource _as;
    public AudioClip[] ac;
    bool wasPlayed = false;
    bool wasPlayedDrop = false;
    /// <summary>
    /// Name of the last item that played the tick sound; together with wasPlayed it limits Update
    /// to one tick per item passing under the ray.
    /// </summary>
    string Index;
    public GameObject TakeIt;
    public GameObject VisitADObject;
    public GameObject Inventory;
    public GameObject Demonstration;
    public GameObject ScrollPanel;
    public GameObject SaveObj;

    /// <summary>
    /// Units per second by which Update changes scrollSpeed. OpenCase draws it from 2 to 2.5, so
    /// easing from -20 to 0 takes about 8 to 10 seconds of time spent with an item under the ray.
    /// </summary>
    float velocity = 3f;

    /// <summary>
    /// Starting offsetMin and offsetMax of the strip, captured in Start before any scrolling.
    /// </summary>
    public Vector2 ScrollPanelPos;
    public Vector2 ScrollPanelRight;

    int probabilityVeryLow;
    int probabilityLow;    
    int probabilityNormal;
    int probabilityGood;
    int probabilityVeryGood;

    string[] jackpotCaseitems;

    public Text GiveADMoneyText;
   

    /// <summary>
    /// Run from the component's context menu; rebuilds ws[11] from the higher-priced items of the
    /// other cases.
    /// </summary>
    [ContextMenu("JackPot")]
    void JackPotMethod() {
        // k, j and z count the matches found for the Low, Normal and Good jackpot tiers.
        int k = 0;
        int j = 0;
        int z = 0;
        string[] jackPotLow = new string[18];
        int[] jackPotLowPrice = new int[18];
        Sprite[] jackPotLowSprite = new Sprite[18];

        string[] jackPotNormal = new string[13];
        int[] jackPotNormalPrice = new int[13];
        Sprite[] jackPotNormalSprite = new Sprite[13];

        string[] jackPotGood = new string[10];
        int[] jackPotGoodPrice = new int[10];
        Sprite[] jackPotGoodSprite = new Sprite[10];

        // Collect items from every case except the jackpot case 11 itself and the last one into
        // jackpot tiers by price: above 3000 up to 90000, above 90000 up to 500000, and above
        // 500000. The matching counts must not exceed 18, 13 and 10, or the writes go out of range.
        for (int i = 0; i < ws.Length - 1; i++) {
            if (i == 11) {
                continue;
            }
            for (int l = 0; l < ws[i].Low.Length; l++) {
                if (ws[i].Low[l].ItemPrice > 3000 && ws[i].Low[l].ItemPrice <= 90000) {
                    jackPotLow[k] = ws[i].Low[l].ItemName;
                    jackPotLowPrice[k] = ws[i].Low[l].ItemPrice;
                    jackPotLowSprite[k] = ws[i].Low[l].GameImage;
                    k++;
                }
            }
            for (int l = 0; l < ws[i].Normal.Length; l++) {
                if (ws[i].Normal[l].ItemPrice > 90000 && ws[i].Normal[l].ItemPrice <= 500000) {
                    jackPotNormal[j] = ws[i].Normal[l].ItemName;
                    jackPotNormalPrice[j] = ws[i].Normal[l].ItemPrice;
                    jackPotNormalSprite[j] = ws[i].Normal[l].GameImage;
                    j++;
                }
            }
            for (int l = 0; l < ws[i].Good.Length; l++) {
                if (ws[i].Good[l].ItemPrice > 500000) {
                    jackPotGood[z] = ws[i].Good[l].ItemName;
                    jackPotGoodPrice[z] = ws[i].Good[l].ItemPrice;
                    jackPotGoodSprite[z] = ws[i].Good[l].GameImage;
                    z++;
                }
            }
        }
        // Every slot of the three arrays is written into ws[11], found or not, so a slot with no
        // match gets a null name, price 0 and a null picture. ws[11].Low needs at least 18
        // entries, Normal 13 and Good 10.
        for (int l = 0; l < jackPotLow.Length; l++) {
            ws[11].Low[l].ItemName = jackPotLow[l];
            ws[11].Low[l].ItemPrice = jackPotLowPrice[l];
            ws[11].Low[l].SellPrice = jackPotLowPrice[l];
            ws[11].Low[l].GameImage2 = jackPotLowSprite[l];
            // On the strip every jackpot item shows JackPotSprite, while GameImage2 keeps the
            // item's own picture for the drop panel when JackPot is set.
            ws[11].Low[l].GameImage = JackPotSprite;
        }
        for (int l = 0; l < jackPotNormal.Length; l++) {
            ws[11].Normal[l].ItemName = jackPotNormal[l];
            ws[11].Normal[l].ItemPrice = jackPotNormalPrice[l];
            ws[11].Normal[l].SellPrice = jackPotNormalPrice[l];
            ws[11].Normal[l].GameImage2 = jackPotNormalSprite[l];
            ws[11].Normal[l].GameImage = JackPotSprite;
        }
        for (int l = 0; l < jackPotGood.Length; l++) {
            ws[11].Good[l].ItemName = jackPotGood[l];
            ws[11].Good[l].ItemPrice = jackPotGoodPrice[l];
            ws[11].Good[l].SellPrice = jackPotGoodPrice[l];
            ws[11].Good[l].GameImage2 = jackPotGoodSprite[l];
            ws[11].Good[l].GameImage = JackPotSprite;
        }

    }
    
    /// <summary>
    /// Cover image that JackPotMethod assigns to every ws[11] entry.
    /// </summary>
    public Sprite JackPotSprite;

    /// <summary>
    /// Context menu tool. The loops are bounded by the wsEng[12] tiers, so each ws[12] tier must be
    /// at least as long.
    /// </summary>
    [ContextMenu("CreateCubes")]
    void namesCopy() {
        // Copies case 12's names to its English counterpart, tier by tier.
        for (int i1 = 0; i1 < wsEng[12].Low.Length; i1++) {
            wsEng[12].Low[i1].ItemName = ws[12].Low[i1].ItemName;
		}
        for (int i1 = 0; i1 < wsEng[12].Normal.Length; i1++) {
            wsEng[12].Normal[i1].ItemName = ws[12].Normal[i1].ItemName;
		}
        for (int i1 = 0; i1 < wsEng[12].Good.Length; i1++) {
            wsEng[12].Good[i1].ItemName = ws[12].Good[i1].ItemName;
		}
	}

	/// <summary>
	/// Context menu tool that copies case 12 into wsEng[12] tier by tier and divides both prices by
	/// 58 with integer division, e.g. 100000 becomes 1724 and any price below 58 becomes 0. It
	/// always reads from ws, so running it twice does not divide twice.
	/// </summary>
	[ContextMenu("NewPrice")]
    void pricesNew() {
        for (int i1 = 0; i1 < wsEng[12].Low.Length; i1++) {
            // Logs the English price before it is overwritten.
            Debug.Log(wsEng[12].Low[i1].ItemPrice);
            wsEng[12].Low[i1].ItemName = ws[12].Low[i1].ItemName;
            wsEng[12].Low[i1].GameImage = ws[12].Low[i1].GameImage;
            wsEng[12].Low[i1].GameImage2 = ws[12].Low[i1].GameImage2;
            wsEng[12].Low[i1].SellPrice = ws[12].Low[i1].SellPrice / 58;
            wsEng[12].Low[i1].ItemPrice = ws[12].Low[i1].ItemPrice / 58;
        }
        for (int i1 = 0; i1 < wsEng[12].Normal.Length; i1++) {
            Debug.Log(wsEng[12].Normal[i1].ItemPrice);
            wsEng[12].Normal[i1].ItemName = ws[12].Normal[i1].ItemName;
            wsEng[12].Normal[i1].GameImage = ws[12].Normal[i1].GameImage;
            wsEng[12].Normal[i1].GameImage2 = ws[12].Normal[i1].GameImage2;
            wsEng[12].Normal[i1].SellPrice = ws[12].Normal[i1].SellPrice / 58;
            wsEng[12].Normal[i1].ItemPrice = ws[12].Normal[i1].ItemPrice / 58;
        }
        for (int i1 = 0; i1 < wsEng[12].Good.Length; i1++) {
            Debug.Log(wsEng[12].Good[i1].ItemPrice);
            wsEng[12].Good[i1].ItemName = ws[12].Good[i1].ItemName;
            wsEng[12].Good[i1].GameImage = ws[12].Good[i1].GameImage;
            wsEng[12].Good[i1].GameImage2 = ws[12].Good[i1].GameImage2;
            wsEng[12].Good[i1].SellPrice = ws[12].Good[i1].SellPrice / 58;
            wsEng[12].Good[i1].ItemPrice = ws[12].Good[i1].ItemPrice / 58;
        }
    }

	/// <summary>
	/// Context menu tool that sets ItemPrice to SellPrice for every case in ws. Loop bounds come
	/// from wsEng, so wsEng needs at least as many cases as ws, and each ws tier at least as many
	/// items as its wsEng tier. Items with SellPrice 0 are logged as name, case index and slot, and
	/// still get ItemPrice 0.
	/// </summary>
	[ContextMenu("NewPriceToSell")]
    void pricesNewSell() {
        for (int i1 = 0; i1 < ws.Length; i1++) {
            for (int j = 0; j < wsEng[i1].Low.Length; j++) {
                if (ws[i1].Low[j].SellPrice == 0) {
                    Debug.Log(ws[i1].Low[j].ItemName + "  " + i1 + "  " + j);
                }
                ws[i1].Low[j].ItemPrice = ws[i1].Low[j].SellPrice;
            }
            for (int j = 0; j < wsEng[i1].Normal.Length; j++) {
                if (ws[i1].Normal[j].SellPrice == 0) {
                    Debug.Log(ws[i1].Normal[j].ItemName + "  " + i1 + "  " + j);
                }
                ws[i1].Normal[j].ItemPrice = ws[i1].Normal[j].SellPrice;
            }
            for (int j = 0; j < wsEng[i1].Good.Length; j++) {
                if (ws[i1].Good[j].SellPrice == 0) {
                    Debug.Log(ws[i1].Good[j].ItemName + "  " + i1 + "  " + j);
                }
                ws[i1].Good[j].ItemPrice = ws[i1].Good[j].SellPrice;
            }
        }
    }
    

    // Use this for initialization
    void Start () {
        admob_count = PlayerPrefs.GetInt("Admob");
        _as = gameObject.GetComponent<AudioSource>();
        // Records where the strip starts before Update begins moving it.
        ScrollPanelPos = sp.GetComponent<RectTransform>().offsetMin;
        ScrollPanelRight = sp.GetComponent<RectTransform>().offsetMax;
    }

    // Update is called once per frame
    void Update() {

        // Nothing moves until OpenCase sets openCase, and it stays false after a drop until the
        // next OpenCase.
        if (openCase) {
            // Eases speed toward 0. With velocity 2.5 at 60 fps each frame adds about 0.042, so
            // -20 reaches 0 after roughly 480 frames with an item under the ray.
            scrollSpeed = Mathf.MoveTowards(scrollSpeed, 0f, velocity * Time.deltaTime);
            // The strip moves by scrollSpeed each frame, carrying its items past the ray.
            sp.GetComponent<RectTransform>().offsetMin += new Vector2(scrollSpeed, 0);
            sp.GetComponent<RectTransform>().offsetMax += new Vector2(scrollSpeed, 0);

            // Casts from the point (0,-1) straight up, so the hit is whichever item collider
            // crosses x = 0 above that point, which acts as the selection pointer.
            RaycastHit2D hit = Physics2D.Raycast(Vector2.down, Vector2.up);
            if (hit.collider != null) {
                // The exact comparison works because MoveTowards returns the target itself once it
                // is within one step of it.
                if (scrollSpeed == 0f) {
                    dropPan.SetActive(true);
                    string DropName = hit.collider.gameObject.GetComponent<ItemInfo>().ItemName;

                    // Each achievement bonus is paid once: its flag string changes from "false" to
                    // "true" and is saved along with the reward.
                    if (DropName == "IPhone X 256GB" && OpenPlayServices.b_achiveIphoneX == "false") {
                        OpenPlayServices.b_achiveIphoneX = "true";
                        OpenPlayServices.SaveAchivments();
                        MoneyNums.Money += 50000;
                        OpenPlayServices.GiveAchivment(OpenPlayServices.achiveIphoneX);
                    }

                    if (DropName == "Дом" && OpenPlayServices.b_achiveWinHouse == "false") {
                        OpenPlayServices.b_achiveWinHouse = "true";
                        MoneyNums.Money += 2000000;
                        OpenPlayServices.SaveAchivments();
                        OpenPlayServices.GiveAchivment(OpenPlayServices.achiveWinHouse);
                    }

                    int DropPrice = hit.collider.gameObject.GetComponent<ItemInfo>().ItemPrice;

                    finalDrop.sprite = hit.collider.gameObject.GetComponent<Image>().sprite;
                    // Jackpot items show JackPotSprite on the strip, so the drop panel uses their
                    // real picture from ItemImage2 instead.
                    if (JackPot) {
                        finalDrop.sprite = hit.collider.gameObject.GetComponent<ItemInfo>().ItemImage2;
                        
                    }

                    TakeIt.GetComponent<TakeItHelper>().SellPrice = hit.collider.gameObject.GetComponent<ItemInfo>().ItemPrice;
                    DropNameText.text = DropName;
                    _as.PlayOneShot(ac[1]);
                    wasPlayedDrop = true;
                    // Clearing openCase ends the spin, so this block runs once per open.
                    openCase = false;
                    InventoryHelper IvS = Inventory.GetComponent<InventoryHelper>();
                    // Inventory entries store the name and price joined by ';', e.g. "Knife;1500".
                    IvS.AddNewItemInventory(DropName + ";" + DropPrice);
                    // Reset so the next open shows normal sprites unless JackPot is set again.
                    CaseScript.JackPot = false;
                } else {
                    // The tick plays on the first frame an item is under the ray, and Index
                    // remembers which item that was.
                    if (!wasPlayed) {
                        _as.PlayOneShot(ac[0]);
                        Index = hit.collider.gameObject.name;
                        wasPlayed = true;
                    }
                }
                // When a different item comes under the ray, wasPlayed is cleared so the tick can
                // play again for it.
                if (Index != hit.collider.gameObject.name) {
                    wasPlayed = false;
                }
            } else {
                // With no collider under the ray, this pulls speed back toward -200 by the same
                // step the first line moved it toward 0. Speed therefore holds across gaps between
                // items and slows only while an item is under the ray.
                if (scrollSpeed < 4) {
                    scrollSpeed = Mathf.MoveTowards(scrollSpeed, -200f, velocity * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Hides all seven purchase panels; OpenCase calls it first.
    /// </summary>
    public void Cancel() {
        CaseBuyPanel.SetActive(false); 
        CaseBuyPanel_1.SetActive(false);
        CaseBuyPanel_2.SetActive(false);
        CaseBuyPanel_3.SetActive(false);
        CaseBuyPanel_4.SetActive(false);
        CaseBuyPanel_5.SetActive(false);
        CaseBuyPanel_6.SetActive(false);        
    }

    /// <summary>
    /// Shows the purchase panel for cases 0 to 6. Any other number shows nothing and leaves open
    /// panels as they are.
    /// </summary>
    public void BuyCase(int caseNum) {
        if(caseNum == 0) {
            CaseBuyPanel.SetActive(true);
        }
        if (caseNum == 1) {
            CaseBuyPanel_1.SetActive(true);
        }
        if (caseNum == 2) {
            CaseBuyPanel_2.SetActive(true);
        }
        if (caseNum == 3) {
            CaseBuyPanel_3.SetActive(true);
        }
        if (caseNum == 4) {
            CaseBuyPanel_4.SetActive(true);
        }
        if (caseNum == 5) {
            CaseBuyPanel_5.SetActive(true);
        }
        if (caseNum == 6) {
            CaseBuyPanel_6.SetActive(true);
        }
    }

    /// <summary>
    /// Buys and spins a case. caseInt must index both ws and wsEng, and currentCase is set even
    /// when the purchase fails.
    /// </summary>
    public void OpenCase(int caseInt) {
        Cancel();
        currentCase = caseInt;
        // The price depends on language: Russian uses the first table and every other language the
        // second. Case numbers outside 0 to 12 keep the default of 100.
        int moneyCheck = 100;
        if (LeanguageHelper.Language == "Russian") {
            if (caseInt == 0) {
                moneyCheck = 100;
            }
            if (caseInt == 1) {
                moneyCheck = 500;
            }
            if (caseInt == 2) {
                moneyCheck = 1000;
            }
            if (caseInt == 3) {
                moneyCheck = 250;
            }
            if (caseInt == 4) {
                moneyCheck = 500;
            }
            if (caseInt == 5) {
                moneyCheck = 30000;
            }
            if (caseInt == 6) {
                moneyCheck = 70000;
            }
            if (caseInt == 7) {
                moneyCheck = 2000;
            }
            if (caseInt == 8) {
                moneyCheck = 2000000;
            }
            if (caseInt == 9) {
                moneyCheck = 90000;
            }
            if (caseInt == 10) {
                moneyCheck = 70000;
            }
            if (caseInt == 11) {
                moneyCheck = 80000;
            }
            if (caseInt == 12) {
                moneyCheck = 20000000;
            }
        }
        else {
            if (caseInt == 0) {
                moneyCheck = 2;
            }
            if (caseInt == 1) {
                moneyCheck = 10;
            }
            if (caseInt == 2) {
                moneyCheck = 20;
            }
            if (caseInt == 3) {
                moneyCheck = 5;
            }
            if (caseInt == 4) {
                moneyCheck = 10;
            }
            if (caseInt == 5) {
                moneyCheck = 500;
            }
            if (caseInt == 6) {
                moneyCheck = 1100;
            }
            if (caseInt == 7) {
                moneyCheck = 35;
            }
            if (caseInt == 8) {
                moneyCheck = 34000;
            }
            if (caseInt == 9) {
                moneyCheck = 1500;
            }
            if (caseInt == 10) {
                moneyCheck = 1100;
            }
            if (caseInt == 11) {
                moneyCheck = 1400;
            }
            if (caseInt == 12) {
                moneyCheck = 350000;
            }
        }

        // The balance must cover the price. The price is subtracted near the end, after
        // achievements may already have added bonuses.
        if (MoneyNums.Money >= moneyCheck) {
            // Every paid open counts, and case 12 also counts toward the major-case achievement.
            CaseOpenedNums.CaseOpened++;
            if(caseInt == 12) {
                CaseOpenedNums.CaseOpenedMajor++;
            }
            // This is an else-if chain, so at most one of the 100, 500 and 1000 achievements is
            // granted per open. A count of 600 with none granted yields the 100 one now and the
            // 500 one on the next open.
            if (CaseOpenedNums.CaseOpened >= 100 && OpenPlayServices.b_achive100Case == "false") {
                OpenPlayServices.b_achive100Case = "true";
                OpenPlayServices.SaveAchivments();
                MoneyNums.Money += 50000;
                OpenPlayServices.GiveAchivment(OpenPlayServices.achive100Case);
            }
            else if (CaseOpenedNums.CaseOpened >= 500 && OpenPlayServices.b_achive500Case == "false") {
                OpenPlayServices.b_achive500Case = "true";
                OpenPlayServices.SaveAchivments();
                MoneyNums.Money += 500000;
                OpenPlayServices.GiveAchivment(OpenPlayServices.achive500Case);
            }
            else if (CaseOpenedNums.CaseOpened >= 1000 && OpenPlayServices.b_achive1000Case == "false") {
                OpenPlayServices.b_achive1000Case = "true";
                OpenPlayServices.SaveAchivments();
                MoneyNums.Money += 1000000;
                OpenPlayServices.GiveAchivment(OpenPlayServices.achive1000Case);
            }

            if(CaseOpenedNums.CaseOpenedMajor >= 100 && OpenPlayServices.b_achiveOpen100Major == "false") {
                OpenPlayServices.b_achiveOpen100Major = "true";
                OpenPlayServices.SaveAchivments();
                MoneyNums.Money += 50000;
                OpenPlayServices.GiveAchivment(OpenPlayServices.achiveOpen100Major);
            }

            OpenPlayServices.LeaderboardAddCaseOpened();
            // Restarts the spin speed, since the previous spin left it at 0.
            scrollSpeed = -20;
            Home.SetActive(false);
            Header.SetActive(false);
            TotalWon.SetActive(false);
            InventoryText.SetActive(false);
            openCase = true;
            this.gameObject.SetActive(true);
            // Language also picks the table the strip is built from, matching the price table
            // above.
            if (LeanguageHelper.Language == "Russian") {
                SimulateCases();
            }
            else {
                SimulateCasesENG();
            }
            
            
            // The reward label changes only for Russian and only inside strict ranges; a balance
            // of exactly 1000000, or of 100000 or less, leaves the previous text. The check runs
            // before the price is taken.
            if(LeanguageHelper.Language == "Russian") {
                if(MoneyNums.Money > 100000 && MoneyNums.Money < 1000000) {
                    GiveADMoneyText.text = "Получить 5000 рублей";
                }
                else if (MoneyNums.Money > 1000000 && MoneyNums.Money < 10000000) {
                    GiveADMoneyText.text = "Получить 50000 рублей";
                }
                else if (MoneyNums.Money > 10000000) {
                    GiveADMoneyText.text = "Получить 100000 рублей";
                }
            }
            // A random deceleration makes the stopping point differ from one open to the next.
            velocity = UnityEngine.Random.Range(2f, 2.5f);

            MoneyNums.Money -= moneyCheck;

            // Money is saved right after paying, before the spin ends.
            SaveGame SaveGameGb = SaveObj.GetComponent<SaveGame>();
            SaveGameGb.SaveMoney();
        }
        else {
            // Not enough money: Demonstration is hidden and Home is shown again.
            Demonstration.SetActive(false);
            Home.SetActive(true);
        }
    }

    /// <summary>
    /// Builds the strip from ws by clearing the old items and creating 50 new ones, each with a
    /// tier drawn from temp in 0 to 999.
    /// </summary>
    private void SimulateCases() {
        foreach (Transform child in ScrollPanel.transform) {
            // Destroy takes effect at the end of the frame, so removing children while iterating
            // the transform does not disturb the loop.
            GameObject.Destroy(child.gameObject);
        }

        // With temp in 0 to 999, values below 720 pick Low (72%), 720 to 900 pick Normal (181
        // values, 18.1%) and 901 to 999 pick Good (99 values, 9.9%). The Good bound of 1000 is
        // never reached.
        probabilityLow = 720;
        probabilityNormal = 900;
        probabilityGood = 1000;


        for (int i = 0; i < 50; i++) {
            ItemInfo prefabBase;
            int temp = UnityEngine.Random.Range(0, 1000);
            
            int index = 0; 
            if(temp < probabilityLow) {
                index = 0;
                // The integer overload of Random.Range excludes its maximum, so tempItem is a
                // valid slot. An empty tier gives 0, and indexing it throws.
                int tempItem = UnityEngine.Random.Range(0, ws[currentCase].Low.Length);
                Debug.Log(tempItem);
                // The chosen item is written into the template prefabsImages[index] before
                // prefabs[index] is cloned, and each iteration overwrites it.
                prefabBase = prefabsImages[index].GetComponent<ItemInfo>();
                prefabBase.ItemName = ws[currentCase].Low[tempItem].ItemName;
                prefabBase.ItemPrice = ws[currentCase].Low[tempItem].ItemPrice;
                prefabBase.ItemImage2 = ws[currentCase].Low[tempItem].GameImage2;
                prefabsImages[index].sprite = ws[currentCase].Low[tempItem].GameImage;
            }
            else if (temp >= probabilityLow && temp <= probabilityNormal) {
                index = 1;
                int tempItem = UnityEngine.Random.Range(0, ws[currentCase].Normal.Length);
                Debug.Log(tempItem);
                prefabBase = prefabsImages[index].GetComponent<ItemInfo>();
                prefabBase.ItemName = ws[currentCase].Normal[tempItem].ItemName;
                prefabBase.ItemPrice = ws[currentCase].Normal[tempItem].ItemPrice;
                prefabBase.ItemImage2 = ws[currentCase].Normal[tempItem].GameImage2;
                this.prefabsImages[index].sprite = ws[currentCase].Normal[tempItem].GameImage;

            }
            else if (temp > probabilityNormal && temp <= probabilityGood) {
                index = 2;
                int tempItem = UnityEngine.Random.Range(0, ws[currentCase].Good.Length);
                Debug.Log(tempItem);
                prefabBase = prefabsImages[index].GetComponent<ItemInfo>();
                prefabBase.ItemName = ws[currentCase].Good[tempItem].ItemName;
                prefabBase.ItemPrice = ws[currentCase].Good[tempItem].ItemPrice;
                prefabBase.ItemImage2 = ws[currentCase].Good[tempItem].GameImage2;
                this.prefabsImages[index].sprite = ws[currentCase].Good[tempItem].GameImage;

            }
            // index 0, 1 or 2 selects the Low, Normal or Good prefab.
            GameObject go = GameObject.Instantiate(prefabs[index], new Vector2(0, 0), Quaternion.identity);
            go.transform.SetParent(sp.transform);
            go.transform.localScale = new Vector2(1, 1);
            // Appending i gives each of the 50 clones a distinct name, which Update relies on to
            // tell items apart for the tick sound.
            go.name = go.name + i.ToString();
        }
    }

    /// <summary>
    /// Same as SimulateCases but reads wsEng and uses different odds.
    /// </summary>
    private void SimulateCasesENG() {
        foreach (Transform child in ScrollPanel.transform) {
            GameObject.Destroy(child.gameObject);
        }

        // With temp in 0 to 999, values below 760 pick Low (76%), 760 to 930 pick Normal (171
        // values, 17.1%) and 931 to 999 pick Good (69 values, 6.9%).
        probabilityLow = 760;
        probabilityNormal = 930;
        probabilityGood = 1000;


        for (int i = 0; i < 50; i++) {
            ItemInfo prefabBase;
            int temp = UnityEngine.Random.Range(0, 1000);
            
            int index = 0; 
            if(temp < probabilityLow) {
                index = 0;
                int tempItem = UnityEngine.Random.Range(0, wsEng[currentCase].Low.Length);
                Debug.Log(tempItem);
                prefabBase = prefabsImages[index].GetComponent<ItemInfo>();
                prefabBase.ItemName = wsEng[currentCase].Low[tempItem].ItemName;
                prefabBase.ItemPrice = wsEng[currentCase].Low[tempItem].ItemPrice;
                prefabBase.ItemImage2 = wsEng[currentCase].Low[tempItem].GameImage2;
                prefabsImages[index].sprite = wsEng[currentCase].Low[tempItem].GameImage;
            }
            else if (temp >= probabilityLow && temp <= probabilityNormal) {
                index = 1;
                int tempItem = UnityEngine.Random.Range(0, wsEng[currentCase].Normal.Length);
                Debug.Log(tempItem);
                prefabBase = prefabsImages[index].GetComponent<ItemInfo>();
                prefabBase.ItemName = wsEng[currentCase].Normal[tempItem].ItemName;
                prefabBase.ItemPrice = wsEng[currentCase].Normal[tempItem].ItemPrice;
                prefabBase.ItemImage2 = wsEng[currentCase].Normal[tempItem].GameImage2;
                this.prefabsImages[index].sprite = wsEng[currentCase].Normal[tempItem].GameImage;

            }
            else if (temp > probabilityNormal && temp <= probabilityGood) {
                index = 2;
                int tempItem = UnityEngine.Random.Range(0, wsEng[currentCase].Good.Length);
                Debug.Log(tempItem);
                prefabBase = prefabsImages[index].GetComponent<ItemInfo>();
                prefabBase.ItemName = wsEng[currentCase].Good[tempItem].ItemName;
                prefabBase.ItemPrice = wsEng[currentCase].Good[tempItem].ItemPrice;
                prefabBase.ItemImage2 = wsEng[currentCase].Good[tempItem].GameImage2;
                this.prefabsImages[index].sprite = wsEng[currentCase].Good[tempItem].GameImage;

            }
            GameObject go = GameObject.Instantiate(prefabs[index], new Vector2(0, 0), Quaternion.identity);
            go.transform.SetParent(sp.transform);
            go.transform.localScale = new Vector2(1, 1);
            go.name = go.name + i.ToString();
        }
    }    
    
    /// <summary>
    /// Shared flag that Update reads to show the drop's ItemImage2; it is cleared after every drop
    /// and not set anywhere in this class.
    /// </summary>
    public static bool JackPot = false;
}
