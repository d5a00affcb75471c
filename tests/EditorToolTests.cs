/*
 * Runs the roulette's editor menu commands and checks the prize tables they rewrite. The jackpot
 * case 11 is refilled by price band from the other cases, case 12 is copied into the English
 * tables and then repriced at rubles over 58, and NewPriceToSell sets each price to its sell
 * price.
 */
using System.Linq;
using Xunit;

public class EditorToolTests : GameTest
{
    [Fact]
    public void JackPotFillsCase11FromTheOtherCasesByPriceBand()
    {
        Start();
        // Case 11 gets 18 Low, 13 Normal and 10 Good blank prizes before the command, so the
        // checks below see only what the command wrote into them.
        Roulette.ws[11] = new WSprites
        {
            Low = Enumerable.Range(0, 18).Select(i => new AllItemsInfo()).ToArray(),
            Normal = Enumerable.Range(0, 13).Select(i => new AllItemsInfo()).ToArray(),
            Good = Enumerable.Range(0, 10).Select(i => new AllItemsInfo()).ToArray(),
        };

        Run("menu Roullete JackPot");

        WSprites jackpot = Roulette.ws[11];
        // Assert.InRange is inclusive at both ends, so the bands are Low 3001 to 90000, Normal
        // 90001 to 500000 and Good above 500000.
        Assert.All(jackpot.Low, p => Assert.InRange(p.ItemPrice, 3001, 90000));
        Assert.All(jackpot.Normal, p => Assert.InRange(p.ItemPrice, 90001, 500000));
        Assert.All(jackpot.Good, p => Assert.True(p.ItemPrice > 500000));
        Assert.All(All(jackpot), p => Assert.Equal(p.ItemPrice, p.SellPrice));
        Assert.All(All(jackpot), p => Assert.Same(Roulette.JackPotSprite, p.GameImage));
        Assert.All(All(jackpot), p => Assert.Equal(p.ItemName, p.GameImage2.name));
        Assert.Contains(jackpot.Normal, p => p.ItemName == "IPhone X 256GB");
    }

    [Fact]
    public void CreateCubesAndNewPriceCopyCase12ToEnglish()
    {
        Start();
        // The English case 12 is scrambled first, so the equal names below can only come from the
        // copy.
        foreach (AllItemsInfo p in All(Roulette.wsEng[12]))
        {
            p.ItemName = "x";
            p.ItemPrice = 1;
        }

        Run("menu Roullete CreateCubes");
        Assert.Equal(All(Roulette.ws[12]).Select(p => p.ItemName), All(Roulette.wsEng[12]).Select(p => p.ItemName));
        // CreateCubes copies the names but leaves the prices at 1; only NewPrice sets them.
        Assert.All(All(Roulette.wsEng[12]), p => Assert.Equal(1, p.ItemPrice));

        Run("menu Roullete NewPrice");
        // Each English price is the ruble price over 58, for the price and for the sell price
        // alike.
        Assert.Equal(All(Roulette.ws[12]).Select(p => p.ItemPrice / 58), All(Roulette.wsEng[12]).Select(p => p.ItemPrice));
        Assert.Equal(All(Roulette.ws[12]).Select(p => p.SellPrice / 58), All(Roulette.wsEng[12]).Select(p => p.SellPrice));
    }

    [Fact]
    public void NewPriceToSellSetsEachPriceToItsSellPrice()
    {
        Start();

        Run("menu Roullete NewPriceToSell");

        // Case 0's first Low prize takes its scene sell price, 54.
        Assert.Equal(54, Roulette.ws[0].Low[0].ItemPrice);
        Assert.All(Roulette.ws.SelectMany(All), p => Assert.Equal(p.SellPrice, p.ItemPrice));
    }
}
