/*
 * Writes save keys, restarts and checks what the game restores from them: money, total won, cases
 * opened and the inventory. Also checks the move of an old int Money key to the string key, the ad
 * reward label chosen by balance, and the test keys C and K.
 */
using UnityEngine;
using Xunit;

public class LoadTests : GameTest
{
    [Fact]
    public void AStartRestoresMoneyTotalCasesAndInventory()
    {
        Start("Russian");
        PlayerPrefs.SetString("MoneyS", "1234");
        PlayerPrefs.SetString("TotalMoneyS", "777");
        PlayerPrefs.SetInt("CaseOpened", 42);
        PlayerPrefs.SetString("AllSavedThings", "Pen;60,Mug;150,");

        Start();

        Assert.Equal("1234", TextOf("Money"));
        Assert.Equal("Выиграно: 777", TextOf("TotalWon"));
        Assert.Equal(42, CaseOpenedNums.CaseOpened);
        Assert.Equal(2, Tiles("InventoryContent").Length);
        Assert.Equal("Pen;60,Mug;150,", InventoryHelper.AllSavedThings);
    }

    [Fact]
    public void AnOldIntMoneyIsMigratedAndANegativeOneFlipped()
    {
        Start("Russian");
        // This is an old int Money key holding a negative value; the start turns it into 700 under
        // MoneyS and deletes the int key.
        PlayerPrefs.SetInt("Money", -700);

        Start();

        Assert.Equal(700, MoneyNums.Money);
        Assert.False(PlayerPrefs.HasKey("Money"));
        Assert.Equal("700", PlayerPrefs.GetString("MoneyS"));
    }

    /// <summary>
    /// Each row pairs a saved balance with its expected label; a balance of 2000000, for example,
    /// gives "Получить 50000 рублей".
    /// </summary>
    [Theory]
    [InlineData("200000", "Получить 5000 рублей")]
    [InlineData("2000000", "Получить 50000 рублей")]
    [InlineData("20000000", "Получить 100000 рублей")]
    [InlineData("1000000", "Получить 1000 рублей")]
    public void TheRussianAdRewardLabelFollowsTheBalance(string money, string label)
    {
        Start("Russian");
        PlayerPrefs.SetString("MoneyS", money);

        Start();

        Assert.Equal(label, TextOf("GiveADMoney"));
    }

    [Fact]
    public void KeyCAddsTestMoneyAndCasesShownTheNextFrame()
    {
        Start("Russian");

        Run("key C");

        // Key C adds 50000000 to the 500 balance, giving 50000500. It also sets the total won to
        // 500000000 and the case count to 98.
        Assert.Equal("50000500", TextOf("Money"));
        Assert.Equal("Выиграно: 500000000", TextOf("TotalWon"));
        Assert.Equal(98, CaseOpenedNums.CaseOpened);
    }

    [Fact]
    public void KeyKDeletesEverySavedKey()
    {
        Start("Russian");

        Run("key K");
        Start();

        // After key K and a restart no Language key is left, so the picker shows.
        Assert.False(PlayerPrefs.HasKey("Language"));
        Assert.True(Shown("LanguagePanel"));
    }
}
