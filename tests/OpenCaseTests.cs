/*
 * Opens cases through the UI and through CaseScript.OpenCase directly. It checks the charge and
 * its save, the 50-tile strip, where the spin stops and which prize the ray picks there, and the
 * bonuses that the hundredth case and two named prizes pay only once. A last test counts the tiers
 * drawn on the strip in each language.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OpenCaseTests : GameTest
{
    [Fact]
    public void OpeningChargesSavesSpinsAndStopsOnThePrizeUnderTheRay()
    {
        Start("Russian");

        Run("click Case0", "click Agree");

        // Case 0 costs 100, so 500 becomes 400; the charge is saved at Agree, before any spin.
        Assert.Equal(400, MoneyNums.Money);
        Assert.Equal("400", PlayerPrefs.GetString("MoneyS"));
        Assert.Equal(1, CaseOpenedNums.CaseOpened);
        Assert.Equal(1, Social.scores["LEADERBOARD_CASES_OPENED_ID"]);
        Assert.False(Shown("Home"));
        Run("wait 0.1");
        // The strip is filled a frame later, with 50 tiles.
        Assert.Equal(50, Tiles("Strip").Length);

        Run("wait 11");

        Assert.True(Shown("DropPanel"));
        // When the spin ends, the strip's left offset is between -6100 and -4700.
        Assert.InRange(((RectTransform)Scene.Strip.transform).offsetMin.x, -6100, -4700);
        // Vector2.down has x = 0, so the stub ray hits the active tile whose span holds x = 0;
        // that tile is the prize shown and saved.
        ItemInfo prize = Physics2D.Raycast(Vector2.down, Vector2.up).collider.GetComponent<ItemInfo>();
        Assert.Equal(prize.ItemName, TextOf("DropName"));
        Assert.Equal(prize.ItemName, Find("Drop").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(prize.ItemName + ";" + prize.ItemPrice + ",", InventoryHelper.AllSavedThings);
        Assert.Single(Tiles("InventoryContent"));
    }

    [Fact]
    public void TooLittleMoneyChargesNothingAndShowsHome()
    {
        Start("Russian");
        Run("click Case12");

        // OpenCase is called directly, but case 12 costs more than the 500 balance, so nothing is
        // charged.
        Roulette.OpenCase(12);

        Assert.Equal(500, MoneyNums.Money);
        Assert.Equal(0, CaseOpenedNums.CaseOpened);
        Assert.True(Shown("Home"));
        Assert.False(Shown("Demonstration"));
        Assert.False(Shown("Roullete"));
    }

    [Fact]
    public void EnglishChargesTheDollarPriceAndDrawsDollarPrizes()
    {
        Start("English");

        OpenAndSpin(3);

        // The English balance is 10 and case 3 costs 5, leaving 5.
        Assert.Equal(5, MoneyNums.Money);
        string[] dollarPrizes = { "Air Freshener;1,", "Phone Holder;3,", "Car Charger;4,", "Dash Cam;51,", "Seat Covers;68,", "Car Audio;258," };
        Assert.Contains(InventoryHelper.AllSavedThings, dollarPrizes);
    }

    [Fact]
    public void TheHundredthCaseGrantsItsAchievementAndBonusOnce()
    {
        Start("Russian");
        // With 99 cases opened, the next opening makes 100 and pays 50000: 500 - 100 + 50000.
        CaseOpenedNums.CaseOpened = 99;

        OpenAndSpin(0);
        Assert.Equal(500 - 100 + 50000, MoneyNums.Money);
        Assert.Equal("true", PlayerPrefs.GetString("b_achive100Case"));
        Assert.Equal(100, Social.progress["ACHIEVEMENT_100_CASES_ID"]);

        Run("click TakeIt");
        OpenAndSpin(0);
        // The second opening charges another 100 and pays no bonus again.
        Assert.Equal(500 - 200 + 50000, MoneyNums.Money);
    }

    [Theory]
    [InlineData("IPhone X 256GB", 50000, "b_achiveIphoneX")]
    [InlineData("Дом", 2000000, "b_achiveWinHouse")]
    public void APrizeWithAnAchievementGrantsItsBonusOnce(string prize, int bonus, string flag)
    {
        Start("Russian");
        // The price is only 10; the bonus follows the prize's name.
        OnlyPrize(0, prize, 10);

        OpenAndSpin(0);
        Assert.Equal(prize, TextOf("DropName"));
        Assert.Equal(500 - 100 + bonus, MoneyNums.Money);
        Assert.Equal("true", PlayerPrefs.GetString(flag));

        Run("click TakeIt");
        OpenAndSpin(0);
        Assert.Equal(500 - 200 + bonus, MoneyNums.Money);
    }

    [Fact]
    public void TheStripFollowsTheRussianAndEnglishTierWeights()
    {
        Start("Russian");
        // 200 strips of 50 make 10000 tiles, so Russian gives 7000 to 7400 Low and 850 to 1150
        // Good.
        int[] russian = Draw(200);
        Assert.InRange(russian[0], 7000, 7400);
        Assert.InRange(russian[2], 850, 1150);

        // DeleteAll forgets the language, so the next Start can pick English.
        PlayerPrefs.DeleteAll();
        Start("English");
        int[] english = Draw(200);
        Assert.InRange(english[0], 7400, 7800);
        Assert.InRange(english[2], 550, 850);
    }

    /// <summary>Counts the Low, Normal and Good items of as many strips of 50.</summary>
    static int[] Draw(int strips)
    {
        // A million covers every one of the 200 openings of case 0.
        MoneyNums.Money = 1000000;
        var counts = new int[3];
        for (int i = 0; i < strips; i++)
        {
            Roulette.OpenCase(0);
            CaseScript.openCase = false;
            // The frame fills the strip that OpenCase set up, as the first test saw only after a
            // wait.
            Engine.Frame();
            foreach (GameObject item in Tiles("Strip"))
                counts[new[] { "Low", "Normal", "Good" }.ToList().FindIndex(item.name.StartsWith)]++;
        }
        return counts;
    }
}
