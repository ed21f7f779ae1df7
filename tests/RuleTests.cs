/*
 * Each fact builds a range with one set of T_SET_MANAGER, starts it, and checks what that rule
 * does. The checks use the timing of printed sounds, the number of targets standing with screen y
 * under 310, and the views of spawned UFOs and spies. Range.Start already plays the 2 s up to the
 * siren, so the times below count from START.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// T_SET_MANAGER's rules, each by the set of the same number.
public class RuleTests
{
    [Fact]
    public void Rule3RaisesOneRandomTargetEverySevenSeconds()
    {
        var range = new Range("ass", 3);
        // With Start's 2 s added, the first target rises between 6.9 and 7.2 s from START.
        var played = range.Start() + range.Play("wait 4.9");
        Assert.DoesNotContain("sound target up", played);
        Assert.Equal(1, Range.Count(range.Play("wait 0.3"), "sound target up"));
        range.Play("wait 0.6");
        Assert.Single(range.Standing("target3"));
        Assert.Contains("sound target fall", range.Play("wait 1"));
        Assert.Empty(range.Standing("target3"));
        Assert.Equal(1, Range.Count(range.Play("wait 5.5"), "sound target up"));
        Assert.NotEqual("00:00", range.Label(Range.Clock));
    }

    [Theory]
    [InlineData(1.3, 15)]
    [InlineData(1.8, 10)]
    [InlineData(2.4, 0)]
    public void Rule5RaisesAllTargetsAndGivesATimeBonusByTheTimeTaken(double pace, int bonus)
    {
        var range = new Range("ass", 5);
        Assert.Equal(5, Range.Count(range.Start() + range.Play("wait 1.6"), "sound target up"));
        Assert.Equal(5, range.Standing("target2").Length);
        // At pace 1.3 the ten shots take 10 × (0.05 + 1.3) = 13.5 s and earn 15. At 1.8 they take
        // 18.5 s and earn 10; at 2.4 they take 24.5 s and earn nothing.
        for (int i = 0; i < 10; i++) range.Play(Range.Fire + "\nwait " + pace);
        range.Play("wait 1");
        Assert.Equal("TIME BONUS: " + bonus, range.Label("373,255"));
        // The hits add 10 in all, so the score is 10 plus the bonus.
        Assert.Equal((10 + bonus).ToString(), range.Label(Range.Score));
    }

    [Fact]
    public void Rule6RaisesFiveOfTenTargetsAtATime()
    {
        var range = new Range("svt40", 6);
        var played = range.Start() + range.Play("wait 5.9");
        // With set 6 the svt40's magazine label reads 5, not the 10 it shows with set 7.
        Assert.Equal("5", range.Label(Range.Magazine));
        Assert.DoesNotContain("sound target up", played);
        Assert.Equal(5, Range.Count(range.Play("wait 0.3"), "sound target up"));
        range.Play("wait 0.6");
        Assert.Equal(5, range.Standing("target6").Length);
        Assert.Equal(5, Range.Count(range.Play("wait 1"), "sound target fall"));
        // The first five rise between 7.9 and 8.2 s from START and fall a second later. No target
        // rises until 20.8 s; then five more rise by 23.3 s.
        Assert.DoesNotContain("sound target up", range.Play("wait 11"));
        Assert.Equal(5, Range.Count(range.Play("wait 2.5"), "sound target up"));
    }

    [Fact]
    public void Rule7RaisesTheNextTargetWhenOneHasTakenFiveHits()
    {
        var range = new Range("svt40", 7);
        // The rule picks the first target at random: this seed picks a fixed one, as the moving one is hard to hit five times.
        EngineHost.Seed(4);
        range.Start();
        range.Play("wait 0.7");
        var up = range.Standing("target7").Single();
        // AimAt takes the name of the single standing target and drags until it sits in the middle
        // of the view, so all five shots hit it.
        range.AimAt(up);
        var played = "";
        for (int i = 0; i < 5; i++) played += range.Play(Range.Fire + "\nwait 0.4");
        Assert.Equal(5, Range.Count(played, "sound target hit"));
        Assert.Contains("sound target fall", played);
        Assert.Equal("50", range.Label(Range.Score));
        Assert.Contains("sound target up", range.Play("wait 1.5"));
        Assert.Single(range.Standing("target7"));
    }

    [Fact]
    public void Rule8RaisesAMovingTargetEveryEightSeconds()
    {
        var range = new Range("ass", 8);
        var played = range.Start() + range.Play("wait 5.9");
        Assert.DoesNotContain("sound target up", played);
        var before = range.Seen("target9 0");
        Assert.Equal(1, Range.Count(range.Play("wait 0.3"), "sound target up"));
        Assert.NotEqual(before.Value.x, range.Seen("target9 0").Value.x);
        Assert.Equal(1, Range.Count(range.Play("wait 8"), "sound target up"));
    }

    [Fact]
    public void Rule9LaunchesAUfoEveryFiveSecondsThatFliesAndFalls()
    {
        var range = new Range("ass", 9);
        // The first UFO launches between 4.9 and 5.1 s from START. Its screen y falls as it climbs
        // and grows again after 2.5 s as it comes down, and the next launch comes between 8.1 and
        // 10.1 s.
        var played = range.Start() + range.Play("wait 2.9");
        Assert.DoesNotContain("sound launch", played);
        Assert.Equal(1, Range.Count(range.Play("wait 0.2"), "sound launch"));
        var rising = range.Seen("ufo(Clone)").Value.y;
        range.Play("wait 0.5");
        var high = range.Seen("ufo(Clone)").Value.y;
        Assert.True(high < rising);
        range.Play("wait 2.5");
        Assert.True(range.Seen("ufo(Clone)").Value.y > high);
        Assert.Equal(1, Range.Count(range.Play("wait 2"), "sound launch"));
    }

    [Fact]
    public void Rule10LaunchesFromEachLauncherInTurn()
    {
        var range = new Range("ass", 10);
        range.Start();
        Assert.Equal(1, Range.Count(range.Play("wait 3.1"), "sound launch"));
        // The first UFO shows right of the view's middle x of 512, and the next shows left of it.
        Assert.True(range.Seen("ufo(Clone)").Value.x > 512);
        Assert.Equal(1, Range.Count(range.Play("wait 5"), "sound launch"));
        Assert.Contains(range.Views("ufo(Clone)"), v => v.x < 512);
    }

    [Fact]
    public void Rule11SendsASpyEveryTwentySecondsOrRightAfterOneIsHit()
    {
        var range = new Range("svt40", 11);
        range.Start();
        range.Play("wait 0.6");
        // A spy shows at 2.6 s from START and is gone by 7.6 s; another shows by 22.6 s. Once that
        // one is hit, scoring 10, a spy is in view again straight away.
        Assert.NotNull(range.Seen("spy(Clone)"));
        range.Play("wait 5");
        Assert.Null(range.Seen("spy(Clone)"));
        range.Play("wait 15");
        Assert.NotNull(range.Seen("spy(Clone)"));
        range.AimAt("spy(Clone)");
        range.Play(Range.Fire + "\nwait 0.1");
        Assert.Equal("10", range.Label(Range.Score));
        Assert.NotNull(range.Seen("explosion(Clone)"));
        Assert.NotNull(range.Seen("spy(Clone)"));
    }

    [Fact]
    public void Rule12SendsSpiesFromBothKindsOfSpawner()
    {
        var range = new Range("svt40", 12);
        range.Start();
        range.Play("wait 0.6");
        Assert.NotNull(range.Seen("spy(Clone)"));
        range.Play("wait 5");
        Assert.Null(range.Seen("spy(Clone)"));
        // Set 12 leaves no spy in view at 47.6 s from START. One is back 5 s later, and after it
        // is hit a spy is seen again.
        range.Play("wait 40");
        Assert.Null(range.Seen("spy(Clone)"));
        range.Play("wait 5");
        range.AimAt("spy(Clone)");
        range.Play(Range.Fire + "\nwait 0.1");
        Assert.Equal("10", range.Label(Range.Score));
        Assert.NotNull(range.Seen("spy(Clone)"));
    }
}
