/*
 * Plays whole exercises through Range: the siren at start, shots that count down the rounds, the
 * time bonus, and the return to the menu with the best score. It also covers Escape aborts, Pause,
 * and the assault rifle's fire mode, reading the labels, textures and sounds that Range's commands
 * print.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ExerciseTests
{
    [Fact]
    public void ExerciseRunsFromStartToItsEndAndKeepsTheBestScore()
    {
        var range = new Range("ass", 5);
        var played = range.Start();
        Assert.Equal(1, Range.Count(played, "sound siren"));
        Assert.Equal("10", range.Label(Range.Rounds));
        Assert.Equal("30", range.Label(Range.Magazine));
        played = range.Play("wait 1.6\n" + Range.Fire + "\nwait 0.4");
        Assert.Contains("sound target hit", played);
        Assert.Equal("10", range.Label(Range.Score));
        Assert.Equal("10", range.Label(Range.HitPoints));
        Assert.Equal("9", range.Label(Range.Rounds));
        // The nine further shots spend the last rounds, and the siren sounds once more. The score
        // of 30 is the one hit's 10 plus the time bonus of 20.
        for (int i = 0; i < 9; i++) played = range.Play(Range.Fire + "\nwait 0.4");
        Assert.Equal(1, Range.Count(played, "sound siren"));
        Assert.Equal("TIME BONUS: 20", range.Label("373,255"));
        Assert.Equal("30", range.Label(Range.Score));
        range.Play("wait 5");
        var menu = range.Screen();
        // Five seconds later the menu is back, with both the best-score label and the total
        // reading 30.
        Assert.Equal("30", Range.Text(menu, "label 809,3 "));
        Assert.Equal("TOTAL:30", Range.Text(menu, "label 766,54 "));
        Assert.Equal("menu camera", Camera.main.gameObject.name);
    }

    [Fact]
    public void EscapeAbortsTheExerciseBackToTheMenu()
    {
        var range = new Range("ass", 5);
        range.Start();
        range.Play("wait 2\n" + Range.Fire + "\nwait 0.5\nkey Escape\nwait 0.1");
        var screen = range.Screen();
        Assert.Contains("button 640,127 92x40 \"START\"", screen);
        // Once the exercise is aborted, no collider is left within 1 unit of (0, 1.6, -25).
        Assert.Empty(Physics.OverlapSphere(new Vector3(0, 1.6f, -25), 1));
        Assert.Equal("menu camera", Camera.main.gameObject.name);
        Assert.Equal("TOTAL:0", Range.Text(screen, "label 766,54 "));
        // An abort by itself leaves unload_shooting_range at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("unload_shooting_range"));

        // Aborted while paused: game time and the look run again, and Escape on the menu leaves the range.
        range.Start();
        range.Play(Range.Pause + "\nkey Escape\nwait 0.5\nkey Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Mlook.paus);
        Assert.Equal(1, PlayerPrefs.GetInt("unload_shooting_range"));
    }

    [Fact]
    public void PauseStopsGameTimeAndShowsTheControls()
    {
        var range = new Range("ass", 5);
        range.Start();
        range.Play("wait 3\n" + Range.Pause);
        var clock = range.Label(Range.Clock);
        var screen = range.Play("wait 2\nscreen");
        // Two seconds of waiting while paused leave the clock label unchanged, since timeScale is
        // 0.
        Assert.Equal(clock, Range.Text(screen, "label 916,540 "));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("\"CONTROLS\"", screen);
        Assert.DoesNotContain("fire_btn", screen.Split('\n').Where(l => l.StartsWith("texture 894,400")));
        // Fire pressed while paused prints nothing at all.
        Assert.Equal("", range.Play(Range.Fire + "\nwait 0.5"));
        range.Play(Range.Pause + "\nwait 2");
        Assert.NotEqual(clock, range.Label(Range.Clock));
        Assert.DoesNotContain("\"CONTROLS\"", range.Screen());
    }

    [Fact]
    public void FireModeSwitchesTheAssaultRifleBetweenSemiAndAuto()
    {
        var range = new Range("ass", 0);
        range.Start();
        Assert.Contains("texture 784,540 48x48 semiTexture", range.Screen());
        var played = range.Play(Range.Mode + "\nwait 0.2");
        Assert.Contains("sound ass fireSoundL", played);
        Assert.Contains("texture 784,540 48x48 autoTexture", range.Screen());
        played = range.Play("touch 2 949 455\nwait 1\nlift 2\nwait 0.5");
        // Holding fire for one second in auto gives at least eight shots; in semi the same hold
        // gives exactly one.
        Assert.True(Regex.Matches(played, "sound ass fireSound\n").Count >= 8);
        range.Play(Range.Mode + "\nwait 0.2");
        Assert.Contains("texture 784,540 48x48 semiTexture", range.Screen());
        played = range.Play("touch 2 949 455\nwait 1\nlift 2\nwait 0.5");
        Assert.Single(Regex.Matches(played, "sound ass fireSound\n"));
    }
}
