/*
 * Gives each xUnit test a fresh Host: the constructor resets it and points prefs at a new temp
 * file, Dispose clears those prefs, and static helpers build objects into the scene and find them
 * by name. Tests share Host's static state, so parallel test runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>An empty scene and prefs file for each test, and the parts a scene would hold.</summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Host.Reset();
        // A new GUID per test keeps one test's prefs from being read by another.
        Host.prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    }

    public void Dispose()
    {
        Host.ClearPrefs();
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0, float radius = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        // Only a positive radius adds a Collider; zero or less leaves the object without one.
        if (radius > 0)
            g.AddComponent<Collider>().radius = radius;
        return g;
    }

    /// <summary>The first-person player.</summary>
    protected static GameObject Player(float x, float y, float z)
    {
        GameObject player = Make("Character", x, y, z);
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        return player;
    }

    protected static GameObject Named(string name)
    {
        // First throws if no object has this name; with duplicates, the earliest in Host.objects
        // wins.
        return Host.objects.First(g => g.name == name);
    }

    protected static int Count(string name)
    {
        return Host.objects.Count(g => g.name == name);
    }

    /// <summary>From the runner's menu (Scenes.Backup), a tap to play.</summary>
    protected static start Play()
    {
        // One frame runs before the tap at (100, 700).
        Host.Frame();
        Host.Tap(100, 700);
        // This throws if no object is named start after the tap.
        return Named("start").GetComponent<start>();
    }

    protected static void Press(string button)
    {
        Host.Tap(Scenes.buttons[button].x, Scenes.buttons[button].y);
    }
}
