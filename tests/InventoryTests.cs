/*
 * Moves prizes into and out of the inventory. Taking a spun prize adds its price to the total won,
 * selling a tile pays its price and removes that one saved entry, and the Inventory button toggles
 * its panel against the home screen. Saved state is read back through PlayerPrefs and a fresh
 * Start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : GameTest
{
    [Fact]
    public void TakingThePrizeCountsItBringsTheMenuBackResetsTheStripAndSaves()
    {
        Start("Russian");
        // Every prize of case 0 becomes a 300 Mouse, so the drop is known whatever the strip lands
        // on.
        OnlyPrize(0, "Mouse", 300);
        OpenAndSpin(0);

        Run("click TakeIt");

        // The total won goes from 0 to 300, checked in memory, under the saved string key and on
        // the leaderboard.
        Assert.Equal(300, MoneyNums.TotalMoney);
        Assert.Equal("300", PlayerPrefs.GetString("TotalMoneyS"));
        Assert.Equal(300, Social.scores["LEADERBOARD_TOTAL_WON_ID"]);
        Assert.False(Shown("Roullete"));
        Assert.False(Find("DropPanel").activeSelf);
        Assert.True(Shown("Home") && Shown("Header") && Shown("TotalWon") && Shown("Inventory"));
        // After taking, the strip's left offset is back at ScrollPanelPos.x and its right offset
        // at 0.
        Assert.Equal(Roulette.ScrollPanelPos.x, ((RectTransform)Scene.Strip.transform).offsetMin.x);
        Assert.Equal(0, ((RectTransform)Scene.Strip.transform).offsetMax.x);
        Start();
        // After the restart the label is still Russian, so the language was saved too; each saved
        // entry is "name;price," with a trailing comma.
        Assert.Equal("Выиграно: 300", TextOf("TotalWon"));
        Assert.Equal("Mouse;300,", InventoryHelper.AllSavedThings);
        Assert.Equal(1, CaseOpenedNums.CaseOpened);
    }

    [Fact]
    public void SellingAnItemPaysItsPriceRemovesThatOneEntryAndSaves()
    {
        Start("Russian");
        PlayerPrefs.SetString("AllSavedThings", "Pen;60,Pen;60,Mug;150,");
        // The restart loads the three saved entries as tiles.
        Start();

        // Sell 2 sells the second tile: the second Pen pays 500 + 60 = 560. The next Sell 2 sells
        // the Mug, which is second by then, for 560 + 150 = 710.
        Run("click Inventory", "click Sell 2");

        Assert.Equal(560, MoneyNums.Money);
        Assert.Equal(2, Tiles("InventoryContent").Length);
        Assert.Equal("Pen;60,Mug;150,", PlayerPrefs.GetString("AllSavedThings"));
        Run("click Sell 2");
        Assert.Equal("Pen;60,", InventoryHelper.AllSavedThings);
        Assert.Equal("710", PlayerPrefs.GetString("MoneyS"));
    }

    [Fact]
    public void ATileShowsThePrizesImageAndPriceAndKeyAAddsATestItem()
    {
        Start("English");
        PlayerPrefs.SetString("AllSavedThings", "IPhone 7;344,");
        Start();

        // Key A adds a test item priced 2, shown after the saved one.
        Run("click Inventory", "key A");

        Assert.True(Shown("InventoryPanel"));
        Assert.False(Shown("Home"));
        // While the panel is open, the Inventory button reads Home.
        Assert.Equal("Home", TextOf("Inventory"));
        GameObject[] tiles = Tiles("InventoryContent");
        Assert.Equal("IPhone 7", tiles[0].GetComponent<Image>().sprite.name);
        // In English a saved price is shown as it stands, with a dollar sign.
        Assert.Equal(new[] { "344$", "2$" }, tiles.Select(PriceOf));

        Run("click Inventory");
        Assert.False(Shown("InventoryPanel"));
        Assert.Equal("Inventory", TextOf("Inventory"));
        Assert.True(Shown("Home"));
        Run("click Inventory", "click CloseInventory");
        Assert.False(Shown("InventoryPanel"));
        Assert.True(Shown("Home"));
    }
}
