/*
 * Checks the language picker. A first start shows it, English relabels the scene, hides VK and
 * sets the balance to 10, Russian keeps the scene texts and 500, and key B makes the next start
 * ask again.
 */
using UnityEngine;
using Xunit;

public class LanguageTests : GameTest
{
    [Fact]
    public void FirstStartShowsThePickerAndEnglishRelabelsHidesVkAndSavesTenDollars()
    {
        Start();
        Assert.True(Shown("LanguagePanel"));
        Assert.False(Shown("Home"));

        Run("click English");

        Assert.False(Shown("LanguagePanel"));
        Assert.True(Shown("Home"));
        Assert.Equal("Inventory", TextOf("Inventory"));
        Assert.Equal("Case Jackpot (1400)", TextOf("CaseTwelveText"));
        Assert.False(Shown("VK"));
        // The English balance is 10, against 500 in Russian.
        Assert.Equal(10, MoneyNums.Money);
        Assert.Equal("10", PlayerPrefs.GetString("MoneyS"));
    }

    [Fact]
    public void RussianKeepsTheSceneTextsAndTheBalance()
    {
        Start("Russian");

        Assert.Equal("Инвентарь", TextOf("Inventory"));
        Assert.True(Shown("VK"));
        Assert.Equal("500", TextOf("Money"));
    }

    [Fact]
    public void LaterStartsSkipThePickerUntilKeyBForgetsTheLanguage()
    {
        Start("English");
        Start();
        Assert.False(Shown("LanguagePanel"));
        // The second start reads the saved language back and skips the picker.
        Assert.Equal("English", LeanguageHelper.Language);
        Assert.Equal("Case N1 (2)", TextOf("CaseOneText"));

        // Key B forgets the saved language, so the next start shows the picker again.
        Run("key B");
        Start();

        Assert.True(Shown("LanguagePanel"));
    }
}
