/*
 * Checks what shots do to targets, a hostage and props. It covers scoring only on a standing zone,
 * scoring without hit particles, the spread by weapon, how many hits each target takes before it
 * falls, the hostage's blood, and the crate and barrel. The checks read printed sounds and
 * particles, labels, and the screen points of views.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TargetTests
{
    [Fact]
    public void ShotAtAStandingZoneScoresAndAtAFallenOneDoesNot()
    {
        var range = new Range("svt40", 5);
        range.Start();
        var played = range.Play("wait 1.6\n" + Range.Fire + "\nwait 0.1");
        Assert.Contains("particles at", played);
        Assert.Equal("10", range.Label(Range.Score));
        Assert.Equal("10", range.Label(Range.HitPoints));
        // The bullet hole shows within 10 points of the view's middle at 512, 300.
        Assert.True(range.Seen("bullet hole(Clone)") is (int x, int y) && System.Math.Abs(x - 512) < 10 && System.Math.Abs(y - 300) < 10);
        range.Play("wait 0.8");
        Assert.True(range.Seen("target2 0").Value.y > 320);
        played = range.Play(Range.Fire + "\nwait 0.9");
        Assert.DoesNotContain("sound target hit", played);
        Assert.Equal("10", range.Label(Range.Score));
        // The second shot meets the fallen target: there is no hit sound, the score stays 10 and
        // the hit points read 0.
        Assert.Equal("0", range.Label(Range.HitPoints));
        range.Play("wait 4");
        Assert.Null(range.Seen("bullet hole(Clone)"));
    }

    [Fact]
    public void ShotScoresWhenTheEmitterHasNoHitParticles()
    {
        var range = new Range("svt40", 5);
        // The weapon's ParticleEmitter is destroyed and given 0.1 s, so no particles print on the
        // hit, yet it still scores.
        UnityEngine.Object.Destroy(range.manager.FPCweapon.transform.GetComponentInChildren<ParticleEmitter>());
        range.Play("wait 0.1");
        range.Start();
        var played = range.Play("wait 1.6\n" + Range.Fire + "\nwait 0.1");
        Assert.DoesNotContain("particles at", played);
        Assert.Equal("10", range.Label(Range.Score));
    }

    [Theory]
    [InlineData("pump", 5, "bullet hole(Clone)", 11.2)]
    [InlineData("svt40", 0, "bullet hole 2(Clone)", 1.1)]
    public void ShotsSpreadByAccuracyAndLeaveTheHoleTypeOfTheTargets(string weapon, int set, string hole, double spread)
    {
        var range = new Range(weapon, set);
        range.Start();
        range.Play("wait 1.6\n" + Range.Fire + "\nwait 0.05");
        var (x, y) = range.Seen(hole).Value;
        // The hole's distance from 512, 300 must be within 1.5 of 11.2 for the pump and within 1.5
        // of 1.1 for the svt40.
        Assert.InRange(System.Math.Sqrt((x - 512) * (x - 512) + (y - 300) * (y - 300)), spread - 1.5, spread + 1.5);
    }

    [Fact]
    public void StaticTargetsTakeTheirHitsAndFall()
    {
        var range = new Range("ass", 0);
        range.Start();
        // Two hits leave target0 0 standing; a third makes the fall its last target sound.
        var played = range.Play(string.Join("\nwait 0.4\n", Enumerable.Repeat(Range.Fire, 2)) + "\nwait 0.4");
        Assert.Equal(2, Range.Count(played, "sound target hit"));
        Assert.DoesNotContain("sound target fall", played);
        played = range.Play(Range.Fire + "\nwait 0.8");
        Assert.Equal("sound target fall", played.Split('\n').Last(l => l.StartsWith("sound target")));
        Assert.True(range.Seen("target0 0").Value.y > 320);

        // target1 -3 and target50 3 each fall at one hit. target51 6 takes five hits, which brings
        // the score to 100.
        range.AimAt("target1 -3");
        played = range.Play(Range.Fire + "\nwait 0.4");
        Assert.Contains("sound target fall", played);

        range.AimAt("target50 3");
        played = range.Play(Range.Fire + "\nwait 0.4");
        Assert.Contains("sound target fall", played);
        Assert.Null(range.Seen("target50 3"));

        range.AimAt("target51 6");
        played = range.Play(string.Join("\nwait 0.4\n", Enumerable.Repeat(Range.Fire, 5)) + "\nwait 0.4");
        Assert.Equal(5, Range.Count(played, "sound target hit"));
        Assert.Equal("sound target fall", played.Split('\n').Last(l => l.StartsWith("sound target")));
        Assert.Equal("100", range.Label(Range.Score));
    }

    [Fact]
    public void HitHostageLeavesOneRoundAndBleeds()
    {
        var range = new Range("ass", 0);
        range.Start();
        Assert.Null(range.Seen("blood"));
        // One hit on the hostage shows blood and cuts the rounds label to 1; the next shot ends
        // the exercise with the siren.
        range.AimAt("hostage");
        range.Play(Range.Fire + "\nwait 0.4");
        Assert.NotNull(range.Seen("blood"));
        Assert.Equal("1", range.Label(Range.Rounds));
        Assert.Contains("sound siren", range.Play(Range.Fire + "\nwait 0.4"));
    }

    [Fact]
    public void PropsAnswerHitsAndBlasts()
    {
        var range = new Range("ass", "shooting_sound\tfloat\t1\n", new[] { 0 });
        range.Start();
        range.AimAt("crate");
        Assert.Contains("sound crate hit", range.Play(Range.Fire + "\nwait 0.4"));
        Assert.Equal("0", range.Label(Range.HitPoints));

        range = new Range("rpg", 0);
        range.Start();
        // The barrel is the only collider within 0.1 of (9, 0.5, -20). The rocket's blast makes it
        // non-kinematic, and 2.5 s later it is kinematic again.
        var barrel = Physics.OverlapSphere(new Vector3(9, 0.5f, -20), 0.1f).Single().GetComponent<Rigidbody>();
        Assert.True(barrel.isKinematic);
        range.AimAt("barrel");
        range.Play(Range.Fire + "\nwait 0.2");
        Assert.False(barrel.isKinematic);
        range.Play("wait 2.5");
        Assert.True(barrel.isKinematic);
    }
}
