/*
 * Checks the five-minute lock on the jackpot case 11 after it is bought. Its button is disabled, a
 * timer label counts down in the chosen language, and the lock outlasts a restart.
 */
using UnityEngine.UI;
using Xunit;

public class JackpotTests : GameTest
{
    static bool JackpotEnabled() => Find("Case11").GetComponent<Button>().enabled;

    [Fact]
    public void OpeningTheJackpotDisablesItForFiveMinutesAcrossARestart()
    {
        Start("English");
        // Key C adds test money so that case 11 can be bought.
        Run("key C", "click Case11", "click Agree", "wait 11", "click TakeIt");

        Assert.False(JackpotEnabled());
        // The 11-second wait has passed since the purchase, so 300 - 11 = 289 s remain, shown as
        // 4:49.
        Assert.Equal("4:49 minutes", TextOf("JackpotTimer"));
        Assert.Contains("Case11 is disabled", Run("click Case11"));

        Run("wait 60");
        Start();
        Assert.False(JackpotEnabled());
        // Sixty more seconds count across the restart: 289 - 60 = 229 s, shown as 3:49.
        Assert.Equal("3:49 minutes", TextOf("JackpotTimer"));

        Run("wait 225");
        // 229 - 225 = 4 s are left, so the case is still locked; five more seconds free it.
        Assert.False(JackpotEnabled());
        Run("wait 5");
        Assert.True(JackpotEnabled());
        Assert.Equal("", TextOf("JackpotTimer"));
        Start();
        Assert.True(JackpotEnabled());

        Run("click Case11", "click Agree", "wait 1");
        Assert.False(JackpotEnabled());
        // One second after Agree the timer shows 4:59, so the lock starts at the purchase, before
        // the prize is taken.
        Assert.Equal("4:59 minutes", TextOf("JackpotTimer"));
    }

    [Fact]
    public void TheRussianTimerCountsInMinutes()
    {
        Start("Russian");

        Run("key C", "click Case11", "click Agree", "wait 1");

        Assert.Equal("4:59 минут", TextOf("JackpotTimer"));
    }
}
