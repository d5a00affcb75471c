/*
 * Checks the panels and the outside services. Buy panels show one at a time, the VK group pays its
 * 2000 reward once and prints the link it opens, and the Play Games scores are posted at start and
 * printed on request.
 */
using UnityEngine;
using Xunit;

public class PanelTests : GameTest
{
    [Fact]
    public void BuyPanelsShowOneAtATimeAndCancelHidesThem()
    {
        Start("Russian");

        Run("click IAP", "click BuyCase3");
        Assert.True(Shown("IAPPanel") && Shown("CaseBuyPanel3"));
        // Showing buy panel 3 leaves panel 0 inactive.
        Assert.False(Find("CaseBuyPanel0").activeSelf);

        Run("click CancelBuy");
        Assert.False(Find("CaseBuyPanel3").activeSelf);

        Run("click Case0", "click ShowHome");
        Assert.True(Shown("Home"));
    }

    [Fact]
    public void TheVkGroupPaysOnceReportsItsAchievementAndOpensTheGroup()
    {
        Start("Russian");

        string printed = Run("click VK");
        // The VK click pays 2000: 500 + 2000 = 2500. After the restart a second click pays
        // nothing.
        Assert.Equal(2500, MoneyNums.Money);
        Assert.Equal("2500", PlayerPrefs.GetString("MoneyS"));
        Assert.Equal(100, Social.progress["ACHIEVEMENT_OPEN_VK_ID"]);
        Assert.Contains("open https://vk.com/example_games", printed);

        Start();
        Run("click VK");
        Assert.Equal(2500, MoneyNums.Money);
        Assert.Contains("open market://details?id=com.example.gamesapp", Run("click StoreLink"));
    }

    [Fact]
    public void PlayGamesGetsBothLeaderboardsAtStartAndShowsThem()
    {
        // These keys are set before Start, which saves them and then rereads the file, so the game
        // loads a total of 900 and 7 cases.
        PlayerPrefs.SetString("TotalMoneyS", "900");
        PlayerPrefs.SetInt("CaseOpened", 7);
        Start("Russian");

        Assert.Equal(900, Social.scores["LEADERBOARD_TOTAL_WON_ID"]);
        Assert.Equal(7, Social.scores["LEADERBOARD_CASES_OPENED_ID"]);
        Assert.Contains("leaderboard LEADERBOARD_TOTAL_WON_ID: 900", Run("click Leaderboard"));
        Run("click VK");
        // The achievements list prints VK at 100% once it has been clicked.
        Assert.Contains("achievement ACHIEVEMENT_OPEN_VK_ID: 100%", Run("click Achievements"));
    }
}
