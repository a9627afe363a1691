/*
 * Checks the fade, rotation and demo-button behaviours by running time on objects built through
 * Host and reading back colours and rotation angles.
 */
using System;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
    // The angle in degrees of a rotation about one axis, from its quaternion.
    static float Degrees(float sinHalf) { return (float)(2 * Math.Asin(sinHalf) * 180 / Math.PI); }

    [Fact]
    public void FadeTweensTheAlphaAndKeepsTheColour()
    {
        UISprite sprite = Host.Build<UISprite>("sprite", s => s.color = new Color(1f, 0.5f, 0f, 1f));
        AlphaST fade = sprite.gameObject.AddComponent<AlphaST>();
        tk2dAnimatedSprite anim = Host.Build<tk2dAnimatedSprite>("anim", s => s.color = new Color(0f, 1f, 0f, 0f));
        AlphaST fade2 = anim.gameObject.AddComponent<AlphaST>();
        Host.Frame(0.02f);
        fade.turnAlpha(1f, 0f, 1f);
        fade2.turnAlpha(0f, 1f, 1f);
        // Halfway through the one-second fade the alpha is 0.5; once it ends, only alpha has
        // moved, so green keeps 0.5 on the sprite and 1 on the animated sprite.
        Host.Run(0.5f);
        Assert.Equal(0.5f, sprite.color.a, 2);
        Host.Run(0.52f);
        Assert.Equal(0f, sprite.color.a);
        Assert.Equal(0.5f, sprite.color.g);
        Assert.Equal(1f, anim.color.a);
        Assert.Equal(1f, anim.color.g);
    }

    [Fact]
    public void CubeTurnsAboutForwardAtItsSpeedAndTheTogglePausesIt()
    {
        CubeRotator cube = Host.Build<CubeRotator>("cube");
        Host.Run(1f);
        // One second at the cube's speed is 15 degrees about z; while paused it stays at 15, and
        // resuming adds another 15.
        Assert.Equal(15f, Degrees(cube.transform.rotation.z), 2);
        cube.togglePauseRotation();
        Host.Run(1f);
        Assert.Equal(15f, Degrees(cube.transform.rotation.z), 2);
        cube.togglePauseRotation();
        Host.Run(1f);
        Assert.Equal(30f, Degrees(cube.transform.rotation.z), 2);
    }

    [Fact]
    public void DemoButtonsSpinEitherWayOrStopAndReloadLoadsTheLevelAgain()
    {
        tk2dDemoButtonController spin = Host.Build<tk2dDemoButtonController>("spin");
        spin.SendMessage("SpinLeft");
        Host.Run(0.5f);
        // Half a second of left spin reaches 2 radians, about 114.6 degrees; stopping holds that
        // angle, and the same time spinning right brings it back to 0.
        Assert.Equal(2 * 180 / Math.PI, Degrees(spin.transform.rotation.y), 1);
        spin.SendMessage("StopSpinning");
        Host.Run(0.5f);
        Assert.Equal(2 * 180 / Math.PI, Degrees(spin.transform.rotation.y), 1);
        spin.SendMessage("SpinRight");
        Host.Run(0.5f);
        Assert.Equal(0f, Degrees(spin.transform.rotation.y), 1);

        Application.LoadLevel("demo");
        int level = Application.loadedLevel;
        // Reload is expected to destroy the button and load the same level index and name again.
        Host.Build<tk2dDemoReloadController>("reload").SendMessage("Reload");
        Assert.Null(GameObject.Find("reload"));
        Assert.Equal(level, Application.loadedLevel);
        Assert.Equal("demo", Application.loadedLevelName);
    }
}
