/*
 * Drives a built range through Range's typed commands. Each fact checks one of three things: how
 * far a touchpad drag turns the view, what the buttons draw and set in Mlook's statics, or how the
 * sway component's angle and rotation change while aiming.
 */
using UnityEngine;
using Xunit;

// Mlook's touch look and buttons, and the weapon's sway.
public class ControlTests
{
    [Fact]
    public void TouchpadDragTurnsTheViewUnlessPaused()
    {
        var range = new Range("ass", 5);
        range.Start();
        range.Play("wait 1.6");
        var ahead = range.Seen("target2 0").Value;
        // Touch id 9 drags on the touchpad, 100 points right and 50 up. That moves the target's
        // screen point more than 50 to the left and more than 25 down.
        range.Play("touch 9 400 300\ntouch 9 500 250\nlift 9");
        var turned = range.Seen("target2 0").Value;
        Assert.True(turned.x < ahead.x - 50);
        Assert.True(turned.y > ahead.y + 25);
        // The same drag, made after Pause, must leave the target at the same screen point.
        range.Play(Range.Pause + "\ntouch 9 400 300\ntouch 9 500 250\nlift 9");
        Assert.Equal(turned, range.Seen("target2 0").Value);
    }

    [Fact]
    public void ButtonsAimHideAndGoBackToTheMenu()
    {
        var range = new Range("pump", 5);
        range.Start();
        var screen = range.Screen();
        Assert.Contains("texture 894,400 110x110 fire_btn", screen);
        Assert.DoesNotContain("mode_btn", screen);
        range.Play(Range.Aim);
        Assert.True(Mlook.zoom_activated && !Mlook.zoom_disabled);
        range.Play(Range.Aim);
        Assert.True(!Mlook.zoom_activated && Mlook.zoom_disabled);
        range.Play(Range.Back + "\nwait 0.1");
        Assert.Contains("button 640,127 92x40 \"START\"", range.Screen());
        Assert.Equal("menu camera", Camera.main.gameObject.name);
    }

    [Fact]
    public void HoldingBreathWhileAimingStopsTheSway()
    {
        var range = new Range("ass", 5);
        range.Start();
        var sway = range.Weapon<HandsWawing>();
        range.Play(Range.Aim + "\nwait 2.9");
        Assert.True(sway.angX > 0.05f);
        range.Play(Range.Breath + "\nwait 0.2");
        Assert.Equal(0, sway.angX);
        Assert.Equal(Vector3.zero, sway.transform.localEulerAngles);
    }
}
