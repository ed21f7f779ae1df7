/*
 * Checks the exercise menu that a new Range shows before START. It covers the buttons and help
 * texts, the Russian menu chosen by the lang pref, the limit of tries, and the prefs written when
 * the range is left.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuShowsEachExerciseWithItsTextAndStart()
    {
        var range = new Range("ass", 3, 5, 7, 0);
        var screen = range.Screen();
        Assert.Equal(4, screen.Split('\n').Count(l => l.StartsWith("button ") && l.EndsWith("\"START\"")));
        // The help texts come from TargertInfo.buttonInfo with each newline written as
        // backslash-n, since the screen prints each label on one line.
        Assert.Equal(TargertInfo.buttonInfo[1].Replace("\n", "\\n"), Range.Text(screen, "label 140,84 "));
        Assert.Equal(TargertInfo.buttonInfo[2].Replace("\n", "\\n"), Range.Text(screen, "label 140,420 "));
        Assert.Contains("label 766,54 260x25 \"TOTAL:0\"", screen);
        Assert.Contains("\"Assault rifle\"", screen);
        Assert.Contains("\"BACK TO DISASSEMBLY\"", screen);
    }

    [Fact]
    public void RussianMenuAndHelpFollowTheLangPref()
    {
        // The prefs file gets a single line, key, type and value separated by tabs, that sets lang
        // to ru.
        var range = new Range("ass", "lang\tstring\tru\n", new[] { 3 });
        var screen = range.Screen();
        Assert.Equal(TargertInfo.buttonInfo[21].Replace("\n", "\\n"), Range.Text(screen, "label 140,84 "));
        Assert.Contains("\"ВЫЙТИ ИЗ ТИРА\"", screen);
        Assert.DoesNotContain("TOTAL:", screen);
        range.Start();
        range.Play(Range.Pause + "\nwait 0.1");
        Assert.Contains("\"УПРАВЛЕНИЕ\"", range.Screen());
    }

    [Fact]
    public void EachExerciseHasThreeTries()
    {
        var range = new Range("ass", 5);
        for (int i = 0; i < 3; i++)
        {
            Assert.Contains("button 640,127 92x40 \"START\"", range.Screen());
            range.Start();
            // Each try is started and then aborted with Escape. After three tries no START button
            // is left and the best score reads 0.
            range.Play("key Escape\nwait 1");
        }
        var screen = range.Screen();
        Assert.DoesNotContain("button 640,127 92x40 \"START\"", screen);
        Assert.Equal(" Best Score: 0", Range.Text(screen, "label 140,139 "));
    }

    [Theory]
    [InlineData("key Escape")]
    [InlineData("touch 2 26 576\nlift 2")]
    public void LeavingTheRangeWritesPrefsAndRestoresTheSkybox(string leave)
    {
        var range = new Range("ass", 5);
        Assert.Equal("range sky", RenderSettings.skybox.name);
        // Touch id 1 at 952.8, 364 is pressed first. Then either way of leaving writes the prefs
        // and clears the skybox.
        range.Play("touch 1 952.8 364\nlift 1\nwait 0.5\n" + leave);
        var prefs = File.ReadAllText(range.prefs);
        Assert.Contains("shooting_range_achievements\tstring\t0,0,0,0", prefs);
        Assert.Contains("unload_shooting_range\tint\t1", prefs);
        Assert.Contains("score\tint\t0", prefs);
        Assert.Null(RenderSettings.skybox);
        // A new range built from the written prefs text shows the slider at 8.
        var again = new Range("ass", prefs, new[] { 5 });
        Assert.Contains("slider 804,340 186x48 8", again.Screen());
    }
}
