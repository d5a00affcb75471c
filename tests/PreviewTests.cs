/*
 * Checks the case preview. It shows one tile per prize, priced in rubles, or in English in rubles
 * over 58 with a dollar sign, and the jackpot's 41 prizes with their prices hidden. Agree buys
 * only when the balance covers the price, and Cancel empties the preview and disarms it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PreviewTests : GameTest
{
    static string[] Prices() => Tiles("DemonstrationItems").Select(PriceOf).ToArray();

    [Fact]
    public void APreviewListsEachPrizeWithItsRublePrice()
    {
        Start("Russian");

        Run("click Case0");

        Assert.True(Shown("Demonstration"));
        Assert.False(Shown("Home"));
        // Case 0 has six prizes, and the first is a Pen at 60 rubles.
        Assert.Equal(new[] { "60₽", "70₽", "90₽", "300₽", "500₽", "2000₽" }, Prices());
        Assert.Equal("Pen", Tiles("DemonstrationItems")[0].GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void EnglishPricesAreRublesOver58AndTheJackpotHidesThem()
    {
        Start("English");

        Run("click Case5");
        Assert.Equal(new[] { "137$", "206$", "344$", "517$", "1586$", "1724$", "2241$", "25862$" }, Prices());

        Run("click Cancel", "click Case11");
        // Case 11 shows 41 tiles, each with its price hidden.
        Assert.Equal(41, Prices().Length);
        Assert.All(Prices(), p => Assert.Equal("?????", p));
    }

    [Fact]
    public void BuyIsArmedOnlyWhenTheBalanceCoversThePrice()
    {
        Start("Russian");

        // Case 5 costs more than 500, so Agree charges nothing and no roulette opens; case 0, at
        // 100, goes through.
        Run("click Case5", "click Agree");
        Assert.Equal(500, MoneyNums.Money);
        Assert.False(Shown("Roullete"));

        Run("click Cancel", "click Case0", "click Agree");
        Assert.Equal(400, MoneyNums.Money);
        Assert.True(Shown("Roullete"));
    }

    [Fact]
    public void CancelClosesThePreviewAndDisarmsBuy()
    {
        Start("Russian");
        Run("click Case11");

        Run("click Cancel");

        // Previewing case 11 sets the JackPot flag, and Cancel clears it.
        Assert.False(CaseScript.JackPot);
        Assert.False(Shown("Demonstration"));
        Assert.True(Shown("Home"));
        Assert.Empty(Tiles("DemonstrationItems"));
        // A preview that is cancelled and then opened again still charges only once: 500 - 100 =
        // 400.
        Run("click Case0", "click Cancel", "click Case0", "click Agree");
        Assert.Equal(400, MoneyNums.Money);
    }
}
