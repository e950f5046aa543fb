/*
 * Tests the two dragon-flying scripts by feeding single touches through Finger and tilt through
 * Host.acceleration, then checking speed, static fields and which animations play.
 */
using UnityEngine;
using Xunit;

public class FlyerTests : SceneTest
{
    /// <summary>
    /// Replaces all touches with a single one at (x, 300) in the given phase.
    /// </summary>
    private static void Finger(float x, TouchPhase phase)
    {
        Host.touches.Clear();
        Host.touches.Add(new Touch { position = new Vector2(x, 300), phase = phase });
    }

    [Fact]
    public void MoveTapFliesHoldingSpeedsUpLettingGoSlowsTo30()
    {
        GameObject dragon = Make("dragon");
        dragon.AddComponent<Animation>();
        move flyer = Make("flyer").AddComponent<move>();
        flyer.dragon = dragon;
        Host.Frame();
        Assert.Equal(30, flyer.speed);
        Finger(500, TouchPhase.Began);
        Host.Frame();
        Assert.Equal(1, move.playing);
        Assert.True(dragon.animation.IsPlaying("fly"));
        // Holding the touch for 0.2 s raises speed from 30 to 63, and 1 s after release it is back
        // at 30.
        Finger(500, TouchPhase.Stationary);
        Host.Run(0.2f);
        Assert.Equal(63, flyer.speed);
        Finger(500, TouchPhase.Ended);
        Host.Frame();
        Host.touches.Clear();
        Host.Run(1);
        Assert.Equal(30, flyer.speed);
        Assert.True(flyer.transform.position.z > 0);
    }

    [Fact]
    public void AccelerometerTapFliesHoldSpeedsUpTo72AndTiltSteers()
    {
        GameObject dragon = Make("dragon", 1000), wings = Make("dr");
        dragon.AddComponent<Animation>();
        wings.AddComponent<Animation>();
        accelerometer flyer = Make("flyer").AddComponent<accelerometer>();
        flyer.dragon = dragon;
        flyer.dr = wings.transform;
        // speed and start.pos are static; setting a stale speed of 5 shows that the first frame
        // resets it to 30.
        accelerometer.speed = 5;
        start.pos = 0;
        Host.Frame();
        Assert.Equal(30, accelerometer.speed);
        start.pos = 1;
        // On the 1024-wide screen a touch at x 100 does not start flight, but one at x 900 does.
        Finger(100, TouchPhase.Began);
        Host.Frame();
        Assert.False(dragon.animation.IsPlaying("fly"));
        Finger(900, TouchPhase.Began);
        Host.Frame();
        Assert.True(dragon.animation.IsPlaying("fly") && wings.animation.IsPlaying("parak"));
        Finger(900, TouchPhase.Stationary);
        Host.Run(0.4f);
        Assert.Equal(72, accelerometer.speed);
        // A tilt of 0.4 on x for 1 s plays "run", rolls z to 356 (4 degrees the other way) and
        // moves x from 1000 to 1010.
        Host.acceleration = new Vector3(0.4f, 0, 0);
        Host.Run(1);
        Assert.True(dragon.animation.IsPlaying("run"));
        Assert.Equal(356, dragon.transform.rotation.eulerAngles.z, 2);
        Assert.Equal(1010, dragon.transform.position.x, 2);
    }
}
