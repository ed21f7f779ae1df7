/*
 * Plays two runs of set 5 to check that the best score and its achievement only rise and are
 * written to the prefs. It also sets the clock's static to check the clock's format.
 */
using System.IO;
using Xunit;

// The rules under the score: the best scores and achievements, and the clock.
public class ScoreTests
{
    [Fact]
    public void BestScoreOnlyRisesAndEarnsTheAchievement()
    {
        var range = new Range("ass", 5);
        // With achivPoint1 at 20, the first run's 30 earns menuTexture7.
        range.manager.achivPoint1 = 20;
        Assert.DoesNotContain("menuTexture7", range.Screen());
        range.Start();
        range.Play("wait 1.6");
        for (int i = 0; i < 10; i++) range.Play(Range.Fire + "\nwait 0.3");
        range.Play("wait 6");
        var menu = range.Screen();
        Assert.Equal("30", Range.Text(menu, "label 809,3 "));
        Assert.Contains("texture 74,103 32x32 menuTexture7", menu);

        range.Start();
        // The drag turns the view so the second run scores only 20, and the best score stays 30.
        range.Play("wait 1.6\ntouch 9 440 400\ntouch 9 440 150\nlift 9");
        for (int i = 0; i < 10; i++) range.Play(Range.Fire + "\nwait 0.3");
        range.Play("wait 0.5");
        Assert.Equal("20", range.Label(Range.Score));
        range.Play("wait 6");
        Assert.Equal("30", Range.Text(range.Screen(), "label 809,3 "));
        range.Play("key Escape");
        var prefs = File.ReadAllText(range.prefs);
        Assert.Contains("shooting_range_achievements\tstring\t1,0,0,0", prefs);
        Assert.Contains("score\tint\t30", prefs);
    }

    [Fact]
    public void ClockShowsTheTimeInMinutesAndSeconds()
    {
        var range = new Range("ass", 0);
        range.Start();
        // 659 s is 10 min 59 s, which the clock shows as 10:59.
        T_SET_MANAGER.timeLeft = 659;
        range.Play("wait 2");
        Assert.Equal("10:59", range.Label(Range.Clock));
    }
}
