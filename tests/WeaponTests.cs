/*
 * Runs each weapon through aim, fire and reload with set 7. It also checks that the rocket
 * launcher fires no more than the rounds left, and that a rocket's blast fells the targets around
 * it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    [Theory]
    [InlineData("ass", 30)]
    [InlineData("pump", 7)]
    [InlineData("rpg", 1)]
    [InlineData("svt40", 10)]
    [InlineData("bar", 20)]
    public void WeaponAimsFiresAndReloads(string weapon, int magazine)
    {
        var range = new Range(weapon, 7);
        range.Start();
        var look = Camera.main.GetComponent<Mlook>();
        Assert.Equal(50, Camera.main.fieldOfView);
        Assert.Equal(5, look.sensitivityY);
        range.Play(Range.Aim + "\nwait 1");
        // Within a second, aiming narrows the field of view from 50 to 35 or less and drops look
        // sensitivity from 5 to 3; aiming again restores both.
        Assert.True(Camera.main.fieldOfView <= 35);
        Assert.Equal(3, look.sensitivityY);
        range.Play(Range.Aim + "\nwait 1");
        Assert.Equal(50, Camera.main.fieldOfView);
        Assert.Equal(5, look.sensitivityY);

        // The assault rifle reloads a part-used magazine with a round in the chamber; the others reload an empty one.
        int shots = weapon == "ass" ? 2 : magazine;
        string played = "";
        for (int i = 0; i < shots; i++) played += range.Play(Range.Fire + "\nwait 0.9");
        Assert.Equal(shots, Range.Count(played, $"sound {weapon} fireSound"));
        Assert.Equal((magazine - shots).ToString(), range.Label(Range.Magazine));
        Assert.Equal(weapon != "ass", range.Screen().Contains("label 20,420 90x90 \"!\""));
        range.Play(Range.Reload + "\nwait 3");
        // For ass the magazine goes 30 - 2 = 28, then 31 after the reload. The pump fires all 7
        // down to 0, shows the "!" label, and reloads to 7.
        Assert.Equal((weapon == "ass" ? magazine + 1 : magazine).ToString(), range.Label(Range.Magazine));
        Assert.DoesNotContain("label 20,420 90x90 \"!\"", range.Screen());
    }

    [Fact]
    public void RocketsFireNoMoreThanTheRoundsLeft()
    {
        var range = new Range("rpg", 5);
        range.Start();
        LevelManager.caseVal = 1 ^ LevelManager.scoreKey2;
        // The last round fired scoped, a reload at once and aiming again: the launcher is loaded before that round is counted.
        var played = range.Play(Range.Aim + "\nwait 1\ntouch 2 949 455\nlift 2\nwait 0.2\ntouch 6 65 465\nlift 6\n" + Range.Aim
            + "\nwait 1.1667\n" + Range.Fire + "\nwait 2");
        // Only one fire sound plays across both trigger presses, and the rounds label ends at 0.
        Assert.Equal(1, Range.Count(played, "sound rpg fireSound"));
        Assert.Equal("0", range.Label(Range.Rounds));
    }

    [Fact]
    public void RocketExplodesOnWhatItMeetsAndHitsTheTargetsAround()
    {
        var range = new Range("rpg", 5);
        range.Start();
        var played = range.Play("wait 1.6\n" + Range.Fire + "\nwait 0.5");
        // One rocket fells all five targets of set 5 and the score reads 60. The rounds label
        // drops from 10 to 9 only after a further 1.5 s.
        Assert.Equal(5, Range.Count(played, "sound target fall"));
        Assert.Contains("view explosion(Clone)", range.Screen());
        Assert.Equal("60", range.Label(Range.Score));
        Assert.Equal("10", range.Label(Range.Rounds));
        range.Play("wait 1.5");
        Assert.Equal("9", range.Label(Range.Rounds));
        Assert.Null(range.Seen("explosion(Clone)"));
    }
}
