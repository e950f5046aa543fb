// The host's part, which Unity's player does from the game's scenes: the first three scenes (the
// logo, the splash and the runner, "backup") built in code with the game's own scripts, joined as
// the game joins them. Art and sound are blank placeholders. It plays one run with scripted
// touches and prints the menu's texts.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>Where the runner's buttons are on the screen.</summary>
    public static readonly Dictionary<string, Vector2> buttons = new Dictionary<string, Vector2>
    {
        { "Rate", new Vector2(200, 150) },
        { "likeus", new Vector2(400, 150) },
        { "pause", new Vector2(900, 650) },
        { "gohome", new Vector2(512, 384) },
    };

    public static void Logo()
    {
        new GameObject("logo").AddComponent<logo>();
    }

    public static void Splash()
    {
        GameObject splash = new GameObject("splash");
        splash.AddComponent<GUITexture>();
        splash.AddComponent<splash>();
    }

    private static GameObject Part(string name, Transform parent, float x, float y, float z)
    {
        GameObject part = new GameObject(name);
        part.transform.parent = parent;
        part.transform.localPosition = new Vector3(x, y, z);
        return part;
    }

    private static TextMesh Text(string name)
    {
        return new GameObject(name).AddComponent<TextMesh>();
    }

    /// <summary>A hint, hidden until shown; it shows for its own clip "tuit", then hides.</summary>
    private static GameObject Hint(string name)
    {
        GameObject hint = new GameObject(name);
        hint.active = false;
        hint.AddComponent<GUITexture>();
        Animation tuit = hint.AddComponent<Animation>();
        tuit.clip = "tuit";
        tuit["tuit"].length = 1.5f;
        hint.AddComponent<tutorialscript>();
        return hint;
    }

    public static void Backup()
    {
        GameObject runner = Part("start", null, 6.5f, 0, 14);
        start game = runner.AddComponent<start>();
        obstacle spawner = runner.AddComponent<obstacle>();
        runner.AddComponent<gesturedetection>();

        // The camera runs with the runner, looking back at him; its buttons sit 2 units before it.
        GameObject cam = Part("Main Camera", runner.transform, 0, 2, 4);
        cam.transform.localRotation = Quaternion.Euler(8, 180, 0);
        cam.AddComponent<Animation>();
        cam.AddComponent<AudioSource>();
        touchlistener listener = cam.AddComponent<touchlistener>();
        listener.cam = cam.AddComponent<Camera>();
        listener.pick = new AudioClip();
        listener.mytex1 = new Texture2D();
        listener.mytex2 = new Texture2D();
        var button = new Dictionary<string, Transform>();
        foreach (var b in buttons)
        {
            Ray ray = listener.cam.ScreenPointToRay(b.Value);
            GameObject g = Part(b.Key, null, 0, 0, 0);
            g.transform.position = ray.origin + ray.direction * 2;
            g.transform.parent = cam.transform;
            g.AddComponent<Collider>().radius = 0.2f;
            g.AddComponent<Renderer>();
            button[b.Key] = g.transform;
        }
        listener.Rate = game.rate = button["Rate"];
        listener.like = game.like = button["likeus"];
        listener.pause = game.pause = button["pause"];
        game.gohome = button["gohome"];

        GameObject outer = Part("ericouter", runner.transform, 0, -1.5f, 0);
        GameObject eric = Part("eric", outer.transform, 0, 0, 0);
        eric.AddComponent<Animation>();
        GameObject pelvis = Part("Bip01 Pelvis", eric.transform, 0, 1, 0);
        pelvis.AddComponent<Collider>().radius = 0.5f;
        pelvis.AddComponent<AudioSource>();
        playerhit hit = pelvis.AddComponent<playerhit>();
        hit.eric = eric.transform;
        hit.cry = new AudioClip();
        game.eric = eric.transform;
        game.ericouter = outer.transform;
        game.cam = cam.transform;

        game.tap = Text("tap");
        game.score = Text("score");
        game.highscore = Text("highscore");
        game.coin = Text("coin");
        game.thisscore = Text("thisscore");
        game.thiscoin = Text("thiscoin");
        game.totalcoin = Text("totalcoin");
        GameObject t1 = Hint("t1");
        t1.GetComponent<tutorialscript>().t2 = Hint("t2").guiTexture;
        game.t1 = t1.transform;
        game.off = new GameObject("off").transform;
        game.thisstuff = new GameObject("thisstuff").transform;

        // One blank obstacle stands for all seventeen; its name makes playerhit end the run.
        GameObject block = Host.Prefab(new GameObject("DA block"));
        block.AddComponent<Collider>().size = new Vector3(1, 3, 1);
        foreach (FieldInfo f in typeof(obstacle).GetFields())
            if (f.FieldType == typeof(Transform) && f.Name.StartsWith("o"))
                f.SetValue(spawner, block.transform);
    }
}

public static class Program
{
    private static void ShowMenu()
    {
        Console.WriteLine("menu: high score " + GameObject.Find("highscore").GetComponent<TextMesh>().text
            + ", " + GameObject.Find("totalcoin").GetComponent<TextMesh>().text);
    }

    public static void Main()
    {
        Host.levels["splash"] = Scenes.Splash;
        Host.levels["backup"] = Scenes.Backup;
        Scenes.Logo();
        Host.Run(2.5f);
        ShowMenu();
        Host.Tap(100, 700);
        while (start.pos == 1 && Host.time < 120)
            Host.Frame();
        Host.Run(1);
        Host.Tap(Scenes.buttons["gohome"].x, Scenes.buttons["gohome"].y);
        Host.Run(0.1f);
        ShowMenu();
    }
}
