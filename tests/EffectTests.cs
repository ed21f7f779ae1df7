/*
 * Plays ranges with the rpg and svt40 weapons and checks that a rocket, an explosion and a UFO are
 * each gone after their time, using Range's views and a physics count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The objects that end themselves: rockets, explosions, UFOs, spies, bullet holes and the exercise itself.
public class EffectTests
{
    /// <summary>
    /// Counts colliders of that name within a 1000-unit sphere around (0, 0, -100), so objects out
    /// of the view still count.
    /// </summary>
    static int Flying(string name) => Physics.OverlapSphere(new Vector3(0, 0, -100), 1000).Count(c => c.gameObject.name == name);

    [Fact]
    public void RocketThatMeetsNothingEndsAfterItsLifeTime()
    {
        var range = new Range("rpg", 3);
        range.Start();
        range.Play("touch 9 440 400\ntouch 9 440 100\nlift 9\n" + Range.Fire + "\nwait 0.1");
        Assert.NotNull(range.Seen("rpg rocket(Clone)"));
        range.Play("wait 1.2");
        Assert.Null(range.Seen("rpg rocket(Clone)"));
        Assert.Null(range.Seen("explosion(Clone)"));
    }

    [Fact]
    public void HitUfoExplodesAndOneThatLandsIsGone()
    {
        var range = new Range("svt40", 10);
        range.Start();
        range.Play(Range.Aim + "\nwait 4.1");
        range.AimAt("ufo(Clone)");
        range.Play(Range.Fire + "\nwait 0.1");
        Assert.Equal("10", range.Label(Range.Score));
        Assert.Null(range.Seen("ufo(Clone)"));
        Assert.NotNull(range.Seen("explosion(Clone)"));
        range.Play("wait 1.1");
        Assert.Null(range.Seen("explosion(Clone)"));
        range.Play("wait 3.5");
        Assert.Equal(1, Flying("ufo(Clone)"));
        // The UFO still flying after the 3.5 s wait is gone 3 s later, not merely out of view.
        range.Play("wait 3");
        Assert.Equal(0, Flying("ufo(Clone)"));
    }
}
