/*
 * Builds the game's object tree in Engine's list and then runs typed commands against it. Build
 * resets Engine, creates each GameObject with Obj, Label and Btn, adds the game's scripts, and
 * sets their public fields and button listeners as the scene would. It also stores five roots in
 * static fields. It must run before Run or Look, because both of them search Engine.Objects by
 * name and by whether an object is active. Prices come from the Cases strings: Items parses them
 * into ruble tiers and Dollars turns those into a second set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the objects that the game's scripts expect, as the Unity scene holds them: fields wired
/// as the Inspector wires them, button listeners, blank sprites named after their items, and the
/// case data. Run takes one typed command.
/// </summary>
public static class Scene
{
    /// <summary>
    /// The cases in the order of the price tables: Low | Normal | Good, each "name=price" in rubles.
    /// Case 11, the jackpot, is filled from cases 0-10 by CaseScript's "JackPot" context menu.
    /// </summary>
    static readonly string[] Cases =
    {
        "Pen=60,Sticker=70,Keychain=90|Mouse=300,Flash Drive=500|Headphones=2000",
        "Mug=150,Cap=300,T-Shirt=400|Keyboard=1500,Speaker=2500|Smartwatch=8000",
        "Book=300,Powerbank=900,Backpack=1200|Router=2500,Tablet=9000|Smartphone=20000",
        "Air Freshener=100,Phone Holder=200,Car Charger=250|Dash Cam=3000,Seat Covers=4000|Car Audio=15000",
        "Pocket Knife=200,Kitchen Knife=400,Knife Sharpener=500|Hunting Knife=2000,Chef Knife=3500|Damascus Knife=12000",
        "IPhone 5S=8000,IPhone 6=12000,IPhone 7=20000,IPhone 8=30000|IPhone X 256GB=91990,IPhone XS=100000|IPhone XS Max=130000,Gold IPhone=1500000",
        "Netbook=15000,Chromebook=25000,Ultrabook=45000,Gaming Notebook=80000|MacBook Pro=150000,Workstation Notebook=250000,Gaming Laptop Pro=300000|Gold Notebook=600000",
        "Gamepad=1500,Gaming Mouse=2500,Headset=3500,Gaming Chair=12000|Game Console=25000,VR Headset=95000|Gaming PC=95000",
        "Motorbike=150000,Used Car=300000,Lada=450000|Old Jeep=400000,Lada Vesta=500000,Crossover=1500000|BMW M5=7000000,Mercedes S=9000000,Porsche 911=10000000,Ferrari=20000000,Lamborghini=25000000",
        "Kettle=3500,Microwave=7000,Vacuum Cleaner=15000,Washing Machine=30000|Fridge=95000,OLED TV=200000|Smart Kitchen=700000,Smart Home=2500000",
        "AirPods=12000,Apple TV=15000,Apple Watch=25000,IPad=40000|MacBook Air=100000,IMac=200000,Mac Pro=500000|Apple Shares=1000000",
        null,
        "Rolex=1000000,Yacht Trip=5000000,Tesla=8000000|Lamborghini Urus=25000000,Helicopter=40000000|Дом=100000000,Island=500000000",
    };

    /// <summary>The case buttons in the order of their labels CaseOneText to CaseThirteenText.</summary>
    static readonly int[] CaseOfLabel = { 0, 1, 2, 4, 3, 5, 6, 7, 8, 9, 10, 11, 12 };
    /// <summary>
    /// Build turns these into LeanguageHelper field names such as CaseFourText and finds the fields
    /// by reflection; a name with no matching public field makes GetField return null and SetValue
    /// throw.
    /// </summary>
    static readonly string[] LabelNames = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve", "Thirteen" };
    /// <summary>
    /// These are indexed by label, not by case: label 3 goes on button Case4, because
    /// CaseOfLabel[3] is 4, and Cases[4] holds the knives.
    /// </summary>
    static readonly string[] RussianLabels =
    {
        "Кейс N1 (100)", "Кейс N2 (500)", "Кейс N3 (1000)", "Кейс с ножами (500)", "Кейс автомобилиста (250)",
        "Кейс IPhone (30000)", "Кейс с ноутбуками (70000)", "Игровой кейс (2000)", "Кейс с машинами (2000000)",
        "Кейс с техникой (90000)", "Кейс Apple (70000)", "Кейс Джекпот (80000)", "Мажорный кейс (20000000)",
    };

    public static GameObject Manager, Roullete, Strip, SaveObj, Load;

    public static void Build()
    {
        // Clearing Engine's object list first means a second Build gives one scene, not two, and
        // every search in Run and Look sees only the new objects.
        Engine.Reset();
        var sprites = new Dictionary<string, Sprite>();
        // Keeps one Sprite per name: the assignment inside the lambda stores a new Sprite and also
        // returns it, so items and panels with the same name share one instance.
        Func<string, Sprite> sprite = n => sprites.TryGetValue(n, out Sprite s) ? s : sprites[n] = new Sprite { name = n };

        // Prefabs sit under an inactive holder: not updated, not hit by the ray.
        GameObject prefabs = Obj("Prefabs", null, false);
        GameObject[] stripItems = { StripItem("Low", prefabs), StripItem("Normal", prefabs), StripItem("Good", prefabs) };
        GameObject previewTile = Tile("PreviewItem", prefabs);
        GameObject inventoryTile = Tile("Sell", prefabs);
        SellGame sellGame = inventoryTile.AddComponent<SellGame>();
        // The listener is wired on the prefab; when Engine.Copy clones the tile, Remap points the
        // copy's listener at the copy's own SellGame.
        inventoryTile.AddComponent<Button>().onClick.AddListener(sellGame.Sell);

        Manager = Obj("Manager");
        LeanguageHelper language = Manager.AddComponent<LeanguageHelper>();
        AllItemsIDS allItems = Manager.AddComponent<AllItemsIDS>();
        MoneyNums moneyNums = Manager.AddComponent<MoneyNums>();
        DemonstrationHelper demonstration = Manager.AddComponent<DemonstrationHelper>();
        OpenPanels panels = Manager.AddComponent<OpenPanels>();
        SaveObj = Obj("SaveObj");
        SaveObj.AddComponent<SaveGame>();
        // This is set on the prefab too; Remap leaves a reference outside the copied tile as it
        // is, so every copy keeps this SaveObj.
        sellGame.SaveObj = SaveObj;

        GameObject languagePanel = Obj("LanguagePanel");
        Btn("Russian", languagePanel, language.SelectRussian);
        Btn("English", languagePanel, language.SelectEnglish);

        // Created inactive: Engine.Frame runs Awake, Start and Update only on objects active in
        // the hierarchy, so LoadGame and OpenPlayServices do nothing until Load is activated.
        Load = Obj("Load", null, false);
        LoadGame loadGame = Load.AddComponent<LoadGame>();
        OpenPlayServices playServices = Load.AddComponent<OpenPlayServices>();

        // Because the menu is inactive, every child below it counts as inactive: Look skips them
        // and Run finds none of their buttons.
        GameObject menu = Obj("BGMenu", null, false);
        GameObject header = Obj("Header", menu);
        moneyNums.MoneyText = Label(Obj("Money", header), "");
        Text giveADMoney = Label(Obj("GiveADMoney", header), "Получить 1000 рублей");
        language.TotalWonText = Label(Obj("TotalWonLabel", header), "Выиграно:");
        GameObject totalWon = Obj("TotalWon", menu);
        moneyNums.TotalMoneyText = Label(totalWon, "");
        GameObject inventoryButton = Btn("Inventory", menu, panels.OpenInventory);
        Text inventoryText = Label(inventoryButton, "Инвентарь");
        Btn("ShowHome", menu, panels.ShowHome);

        GameObject home = Obj("Home", menu);
        // The loop runs over labels, not cases: label 0 to 12 goes to case CaseOfLabel[label], so
        // the buttons Case0 to Case12 are not created in label order.
        for (int label = 0; label < 13; label++)
        {
            // Copied into a variable declared inside the loop, because the for variable is a
            // single shared variable and the lambda would otherwise see 13 when clicked.
            int caseNum = CaseOfLabel[label];
            GameObject caseButton = Btn("Case" + caseNum, home, () => demonstration.DemonstrationOpen(caseNum));
            typeof(LeanguageHelper).GetField("Case" + LabelNames[label] + "Text").SetValue(language, Label(Obj("Case" + LabelNames[label] + "Text", caseButton), RussianLabels[label]));
            if (caseNum == 11)
                demonstration.JackpotCase = caseButton;
        }
        demonstration.TimerText = Label(Obj("JackpotTimer", home), "");
        GameObject vk = Btn("VK", home, panels.OpenVKGroup);
        Btn("StoreLink", home, panels.OpenCaseSinlulatorGamesLink);
        Btn("IAP", home, panels.OpenIAPPanel);
        Btn("Leaderboard", home, playServices.ShowLeaderboard);
        Btn("Achievements", home, playServices.ShowAchivments);

        GameObject iapPanel = Obj("IAPPanel", menu, false);
        GameObject demonstrationPanel = Obj("Demonstration", menu, false);
        GameObject demonstrationItems = Obj("DemonstrationItems", demonstrationPanel);
        // Created without a listener; its Button goes to DemonstrationHelper as ButtonBuy and its
        // object goes to OpenPanels.
        GameObject agree = Btn("Agree", demonstrationPanel, null);
        agree.tag = "DemonstartionAgreeBtn";
        language.DemonstrationAgree = Label(agree, "Открыть");
        language.DemonstrationCancel = Label(Btn("Cancel", demonstrationPanel, demonstration.Cancel), "Отмена");

        GameObject inventoryPanel = Obj("InventoryPanel", menu, false);
        InventoryHelper inventory = inventoryPanel.AddComponent<InventoryHelper>();
        GameObject inventoryContent = Obj("InventoryContent", inventoryPanel);
        Btn("CloseInventory", inventoryPanel, inventory.CloseInventory);

        Roullete = Obj("Roullete", null, false);
        CaseScript caseScript = Roullete.AddComponent<CaseScript>();
        Roullete.AddComponent<AudioSource>();
        language.WaitingText = Label(Obj("Waiting", Roullete), "Ожидание...");
        Strip = Obj("Strip", Roullete);
        GameObject dropPanel = Obj("DropPanel", Roullete, false);
        GameObject drop = Obj("Drop", dropPanel);
        // Made without a listener, because TakeItHelper must be added to the same object before
        // its TakeIt can be wired.
        GameObject takeIt = Btn("TakeIt", dropPanel, null);
        TakeItHelper takeItHelper = takeIt.AddComponent<TakeItHelper>();
        takeIt.GetComponent<Button>().onClick.AddListener(takeItHelper.TakeIt);
        takeItHelper.Roullete = Roullete;

        caseScript.prefabs = stripItems;
        caseScript.prefabsImages = stripItems.Select(i => i.GetComponent<Image>()).ToArray();
        // The same Strip object serves as both sp and ScrollPanel; TakeItHelper resets sp's
        // offsets, so both fields see the reset.
        caseScript.sp = Strip;
        caseScript.ScrollPanel = Strip;
        caseScript.Home = home;
        caseScript.Header = header;
        caseScript.InventoryText = inventoryButton;
        caseScript.TotalWon = totalWon;
        // Seven inactive panels under IAPPanel, named CaseBuyPanel0 to CaseBuyPanel6, each showing
        // a sprite of its own name; they are then set one by one as CaseBuyPanel to
        // CaseBuyPanel_6.
        GameObject[] buyPanels = Enumerable.Range(0, 7).Select(i => Obj("CaseBuyPanel" + i, iapPanel, false)).ToArray();
        foreach (GameObject panel in buyPanels)
            panel.AddComponent<Image>().sprite = sprite(panel.name);
        for (int i = 0; i < 7; i++)
        {
            // Copied per iteration for the same reason as caseNum above, so BuyCase3 calls
            // BuyCase(3).
            int caseNum = i;
            Btn("BuyCase" + i, iapPanel, () => caseScript.BuyCase(caseNum));
        }
        Btn("CancelBuy", iapPanel, caseScript.Cancel);
        caseScript.CaseBuyPanel = buyPanels[0];
        caseScript.CaseBuyPanel_1 = buyPanels[1];
        caseScript.CaseBuyPanel_2 = buyPanels[2];
        caseScript.CaseBuyPanel_3 = buyPanels[3];
        caseScript.CaseBuyPanel_4 = buyPanels[4];
        caseScript.CaseBuyPanel_5 = buyPanels[5];
        caseScript.CaseBuyPanel_6 = buyPanels[6];
        caseScript.finalDrop = drop.AddComponent<Image>();
        caseScript.dropPan = dropPanel;
        caseScript.DropText = Label(Obj("DropText", dropPanel), null);
        caseScript.DropNameText = Label(Obj("DropName", dropPanel), "");
        caseScript.TakeIt = takeIt;
        caseScript.Inventory = inventoryPanel;
        caseScript.Demonstration = demonstrationPanel;
        caseScript.SaveObj = SaveObj;
        caseScript.GiveADMoneyText = giveADMoney;
        caseScript.ac = new[] { new AudioClip { name = "tick" }, new AudioClip { name = "drop" } };
        caseScript.JackPotSprite = sprite("JackPot");

        // The case data, as the scene holds it; the jackpot's slots are filled as the editor did.
        caseScript.ws = Cases.Select(c => c == null
            ? new WSprites { Low = Blank(18), Normal = Blank(13), Good = Blank(10) }
            : new WSprites { Low = Items(c.Split('|')[0], sprite), Normal = Items(c.Split('|')[1], sprite), Good = Items(c.Split('|')[2], sprite) }).ToArray();
        // This must come after ws is set and before wsEng is built, so the dollar copies include
        // the jackpot slots as JackPot leaves them.
        Engine.RunContextMenu(caseScript, "JackPot");
        caseScript.wsEng = caseScript.ws.Select(w => new WSprites { Low = Dollars(w.Low), Normal = Dollars(w.Normal), Good = Dollars(w.Good) }).ToArray();
        // Counted after JackPot: the named prizes give 87, and the jackpot adds its slots, which
        // is 41 if JackPot keeps the blank lengths.
        int prizes = caseScript.ws.Sum(w => w.Low.Length + w.Normal.Length + w.Good.Length);

        language.LanguagePanel = languagePanel;
        language.BGMenu = menu;
        language.Load = Load;
        language.SaveGameObj = SaveObj;
        language.InventoryText = inventoryText;
        language.GiveADMoneyText = giveADMoney;
        language.AddToInventoryText = Label(takeIt, "Забрать");
        language.VkBtn = vk;

        allItems.Roullete = Roullete;
        // Each of the four arrays is sized to hold one entry per slot, and Build leaves them all
        // empty.
        allItems.ItemNamePrice = new string[prizes];
        allItems.ItemImage = new Sprite[prizes];
        allItems.ItemNamePriceENG = new string[prizes];
        allItems.ItemImageENG = new Sprite[prizes];

        demonstration.Demonstration = demonstrationPanel;
        demonstration.DemonstrationItems = demonstrationItems;
        demonstration.DemonstrationObj = previewTile;
        demonstration.Roullete = Roullete;
        demonstration.Home = home;
        demonstration.ButtonBuy = agree.GetComponent<Button>();

        panels.Home = home;
        panels.Inventory = inventoryPanel;
        panels.Demonstration = demonstrationPanel;
        panels.ButtonBuy = agree;
        panels.InventoryText = inventoryText;
        panels.IAPPanel = iapPanel;
        panels.SaveObj = SaveObj;

        inventory.Roullete = Roullete;
        inventory.AllitemsIdsGameobject = Manager;
        inventory.Inventory = inventoryContent;
        inventory.ItemGameobject = inventoryTile;
        inventory.HomeMenu = home;

        loadGame.CurrentInv = inventoryContent;
        loadGame.Roullete = Roullete;
        loadGame.Inventory = inventoryPanel;
        loadGame.Save = SaveObj;
        loadGame.GiveADMoneyText = giveADMoney;
    }

    /// <summary>
    /// Runs one typed command and the frames it takes; false after "quit".
    /// click NAME [N] | key KEY | wait SECONDS | look | menu OBJECT ITEM | quit
    /// </summary>
    public static bool Run(string line)
    {
        // RemoveEmptyEntries makes runs of spaces harmless; an empty line leaves no words, so
        // FirstOrDefault gives null, which lands in default and prints the help.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click":
                string name = words[1];
                int n = words.Length > 2 ? int.Parse(words[2]) : 1;
                // A name also matches its copies, which Engine.Copy names with (Clone) appended. N
                // counts from 1 among active matches that have a Button, in Engine.Objects order,
                // so click Sell 2 takes the second active Sell tile, and an N of 0 or less takes
                // the first. A missing name or a non-number N throws, and Program prints the
                // error.
                Button button = Engine.Objects.Where(o => o.activeInHierarchy && (o.name == name || o.name == name + "(Clone)"))
                    .Select(o => o.GetComponent<Button>()).Where(b => b != null).Skip(n - 1).FirstOrDefault();
                if (button == null)
                    Console.WriteLine("no button " + name);
                else if (!button.enabled)
                    Console.WriteLine(name + " is disabled");
                else
                    button.onClick.Invoke();
                // A frame runs even when nothing was clicked, so the scripts' Update still sees
                // the state after the command.
                Engine.Frame();
                break;
            case "key":
                // Parsed ignoring case, so key k gives KeyCode.K; GetKeyDown sees the press during
                // the next Frame only, because Frame clears the keys at its end.
                Engine.Press(Enum.Parse<KeyCode>(words[1], true));
                Engine.Frame();
                break;
            case "wait":
                // Runs 60 frames a second, matching Time.deltaTime: wait 0.5 runs 30 frames, while
                // wait 0.51 runs 31 because the bound is 30.6, and zero or a negative value runs
                // none. InvariantCulture keeps the dot as the decimal sign.
                for (int frame = 0; frame < double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) * 60; frame++)
                    Engine.Frame();
                break;
            case "look":
                Look();
                break;
            case "menu":
                // Runs no frame; an unknown object name makes First throw
                // InvalidOperationException, which Program prints.
                Engine.RunContextMenu(Engine.Objects.First(o => o.name == words[1]).GetComponent<CaseScript>(), words[2]);
                Console.WriteLine("ran " + words[2]);
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: click NAME [N], key KEY, wait SECONDS, look, menu OBJECT ITEM, quit");
                break;
        }
        return true;
    }

    /// <summary>Prints what is visible: each active text, image and button.</summary>
    public static void Look()
    {
        Console.WriteLine("--");
        // Goes over active objects in Engine.Objects order and prints any object that has
        // non-empty text, an image with a sprite, or a button; an open demonstration panel shows
        // as Agree: Открыть [button] until its text changes.
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            Button button = o.GetComponent<Button>();
            if (!string.IsNullOrEmpty(text?.text) || image?.sprite != null || button != null)
                Console.WriteLine(o.name + (string.IsNullOrEmpty(text?.text) ? "" : ": " + text.text)
                    + (image?.sprite != null ? " <" + image.sprite.name + ">" : "")
                    + (button == null ? "" : button.enabled ? " [button]" : " [disabled]"));
        }
    }

    /// <summary>
    /// A null parent leaves the object at the root; passing active as false makes the object and
    /// all its children inactive in the hierarchy.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    static Text Label(GameObject o, string text)
    {
        Text label = o.AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Btn(string name, GameObject parent, UnityAction click)
    {
        GameObject o = Obj(name, parent);
        Button button = o.AddComponent<Button>();
        if (click != null)
            button.onClick.AddListener(click);
        return o;
    }

    /// <summary>A strip item, 200 wide, hit by the ray.</summary>
    static GameObject StripItem(string name, GameObject parent)
    {
        GameObject o = Obj(name, parent);
        o.AddComponent<Image>();
        o.AddComponent<ItemInfo>();
        o.AddComponent<BoxCollider2D>();
        ((RectTransform)o.transform).sizeDelta = new Vector2(200, 200);
        return o;
    }

    /// <summary>A preview or inventory tile: its image, and its price in the text of child 0's child 0.</summary>
    static GameObject Tile(string name, GameObject parent)
    {
        GameObject o = Obj(name, parent);
        o.AddComponent<Image>();
        Label(Obj("Price", Obj("Frame", o)), "");
        return o;
    }

    /// <summary>
    /// Each tier is a comma-separated list of name=price. SellPrice is the price less a tenth,
    /// rounded down by integer division, so Pen at 60 sells for 54 and Keychain at 90 for 81; a
    /// part without '=' makes i[1] throw.
    /// </summary>
    static AllItemsInfo[] Items(string tier, Func<string, Sprite> sprite)
    {
        return tier.Split(',').Select(i => i.Split('=')).Select(i => new AllItemsInfo
        {
            ItemName = i[0],
            ItemPrice = int.Parse(i[1]),
            SellPrice = int.Parse(i[1]) - int.Parse(i[1]) / 10,
            GameImage = sprite(i[0]),
        }).ToArray();
    }

    static AllItemsInfo[] Blank(int slots)
    {
        return Enumerable.Range(0, slots).Select(i => new AllItemsInfo()).ToArray();
    }

    /// <summary>The same prizes at price and sell price / 58, the game's rubles-to-dollars rate.</summary>
    static AllItemsInfo[] Dollars(AllItemsInfo[] tier)
    {
        // Integer division truncates: Pen at 60 rubles gives 1 dollar, its sell price of 54 gives
        // 0, and any price below 58 becomes 0. The sprites are shared with the ruble items, not
        // copied.
        return tier.Select(i => new AllItemsInfo
        {
            ItemName = i.ItemName,
            ItemPrice = i.ItemPrice / 58,
            SellPrice = i.SellPrice / 58,
            GameImage = i.GameImage,
            GameImage2 = i.GameImage2,
        }).ToArray();
    }
}
