/*
 * Tests the runner game. Most tests build the Backup scene through Scenes, start a run with Play,
 * place a scripted object on the runner's lane (x 6.5, y -0.5) at some z, and check state at set
 * times with Host.Run. Much of the game's state is static (start.pos, start.speed, start.glass,
 * gesturedetection.p, obstacles.pno, office.ono, mult.tn), and the asserts read it directly:
 * start.pos is 1 while running, 2 after a death and 0 back at home. The high score and coin total
 * are read through the PlayerPrefs keys "Ghs" and "tc".
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

using Random = UnityEngine.Random;

public class RunnerTests : SceneTest
{
    [Fact]
    public void LogoSplashAndSplashkillLeadToTheRunner()
    {
        // The cloud at x 1 is removed between 1.9 and 2.1 s, while the one at x -1 stays, so
        // splashkill treats the two sides differently.
        GameObject right = Make("cloud", 1);
        right.AddComponent<splashkill>();
        GameObject left = Make("cloud", -1);
        left.AddComponent<splashkill>();
        Host.Run(1.9f);
        Assert.True(right != null);
        Host.Run(0.2f);
        Assert.True(right == null && left != null);

        // Reset clears the scene, and levels maps the names given to Application.LoadLevel to
        // scene builders, so logo can load "splash" and splash can go on to "backup".
        Host.Reset();
        Host.levels["splash"] = Scenes.Splash;
        Host.levels["backup"] = Scenes.Backup;
        Scenes.Logo();
        // The logo hands over to the splash scene after 2 to 2.05 s of game time; the 200-frame
        // cap stops the loop if the handover never comes.
        for (int frames = 0; GameObject.Find("splash") == null && frames < 200; frames++)
            Host.Frame();
        Assert.InRange(Host.time, 2, 2.05f);
        GUITexture splash = GameObject.Find("splash").guiTexture;
        Host.Frame();
        // The splash image is sized to the 768-pixel screen height, at a width of 750.
        Assert.Equal(768, splash.pixelInset.height);
        Assert.Equal(750, splash.pixelInset.width);
        Assert.NotNull(GameObject.Find("start"));
    }

    [Fact]
    public void RunFromATapToADeathSavesTheHighScoreAndCoins()
    {
        // A coin total of 5 is stored before the scene reads it for the "Coin : 5" label.
        PlayerPrefs.SetInt("tc", 5);
        Scenes.Backup();
        Host.Run(0.04f);
        start game = Named("start").GetComponent<start>();
        Assert.Equal("Tap To Play", game.tap.text);
        Assert.Equal("Coin : 5", game.totalcoin.text);
        // A tap at (100, 700) starts the run.
        Host.Tap(100, 700);
        Assert.Equal(1, start.pos);
        Host.Run(1);
        Assert.Equal("score : 24", game.score.text);
        Host.Run(4);
        Assert.Equal(2, start.pos);
        // Death comes within the next 4 s. The saved high score falls between 55 and 61 and
        // matches the end label, and the coin total stays at 5.
        int score = PlayerPrefs.GetInt("Ghs", 0);
        Assert.InRange(score, 55, 61);
        Assert.Equal("Score : " + score, game.thisscore.text);
        Assert.Equal(5, PlayerPrefs.GetInt("tc", 0));
        Assert.True(game.thisstuff.active && game.gohome.active);
        Assert.True(Named("eric").animation.IsPlaying("death B"));
    }

    [Fact]
    public void SpeedRisesOneStepPer200UnitsUpTo20()
    {
        Scenes.Backup();
        start game = Play();
        Assert.Equal(10, start.speed);
        for (int k = 1; k <= 12; k++)
        {
            // z = 200k + 1 puts the runner just past each 200 mark: for example, k = 3 at z 601
            // gives speed 13, and from k = 10 on the speed stays at 20.
            game.transform.position = new Vector3(6.5f, 0, 200 * k + 1);
            Host.Frame();
            Assert.Equal(Math.Min(10 + k, 20), start.speed);
        }
    }

    [Fact]
    public void ButtonsRateLikePauseAndGoHome()
    {
        Scenes.Backup();
        start game = Play();
        touchlistener listener = Named("Main Camera").GetComponent<touchlistener>();
        // Rate and likeus each open one address, in the order pressed, hide both buttons and play
        // one sound each.
        Press("Rate");
        Press("likeus");
        Assert.Equal(new[] { "market://details?id=com.example.citydash", "https://www.facebook.com/examplegamestudio" }, Host.opened);
        Assert.False(game.rate.active || game.like.active);
        Assert.Equal(2, listener.audio.played.Count);
        // Pause sets timeScale to 0 and swaps in mytex2; a second of frozen time leaves the
        // runner's z unchanged.
        Press("pause");
        Assert.Equal(0, Time.timeScale);
        Assert.Same(listener.mytex2, listener.pause.renderer.material.mainTexture);
        float z = game.transform.position.z;
        Host.Run(1);
        Assert.Equal(z, game.transform.position.z);
        // Pressing pause again restores timeScale to 1, and the run then ends in death within 5 s.
        Press("pause");
        Assert.Equal(1, Time.timeScale);
        Host.Run(5);
        Assert.Equal(2, start.pos);
        // gohome returns start.pos to 0 within 0.1 s, shows the saved high score and hides itself.
        Press("gohome");
        Host.Run(0.1f);
        Assert.Equal(0, start.pos);
        Assert.Equal("" + PlayerPrefs.GetInt("Ghs", 0), game.highscore.text);
        Assert.False(game.gohome.active);
    }

    [Fact]
    public void AHarmlessTouchChangesNothingAndALowerScoreIsNotSaved()
    {
        // A stored high score of 1000 is above what a 5-second run earns (55 to 61 in the
        // tap-to-death test), so the death must leave it unchanged.
        PlayerPrefs.SetInt("Ghs", 1000);
        Scenes.Backup();
        Play();
        // A tap at (100, 400) hits no button: timeScale, the opened addresses and the pause flag
        // all stay as they were.
        Host.Tap(100, 400);
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Host.opened);
        Assert.False(Named("Main Camera").GetComponent<touchlistener>().paused);
        Host.Run(5);
        Assert.Equal(2, start.pos);
        Assert.Equal(1000, PlayerPrefs.GetInt("Ghs", 0));
    }

    [Fact]
    public void SwipesPutObstaclesOnThatSideButNoneDuringGlass()
    {
        Scenes.Backup();
        Play();
        // A rightward swipe sets p to 1 and the next block appears at x 8; p of -1 later gives x
        // 5, so the two values map to opposite sides of the lane at 6.5.
        Host.Swipe(300, 300, 700, 300);
        Assert.Equal(1, gesturedetection.p);
        Host.Run(1.2f);
        Assert.Contains(Host.objects, g => g.name == "DA block(Clone)" && g.transform.position.x == 8);
        Host.Swipe(700, 300, 300, 300);
        Assert.Equal(-1, gesturedetection.p);
        // While start.glass is true no block spawns, so the earlier block is still the only one.
        start.glass = true;
        Host.Run(1);
        Assert.Equal(1, Count("DA block(Clone)"));
        start.glass = false;
        Host.Run(1.6f);
        Assert.Contains(Host.objects, g => g.name == "DA block(Clone)" && g.transform.position.x == 5);
    }

    [Fact]
    public void RowsOfThreeAheadAreCountedAndPassedOnesRemoved()
    {
        Scenes.Backup();
        GameObject row = Make("row", 0, 0, -50, 0.5f);
        row.active = false;
        row.AddComponent<killp>().player = Named("start").transform;
        // obstacles copies the inactive template held in o4; the copies are named "row(Clone)".
        Make("obstacles").AddComponent<obstacles>().o4 = row.transform;
        Play();
        Host.Run(0.06f);
        // Twelve rows in all: copies at x 4, 6 and 8 at each of four distances, 10, 28, 46 and 64,
        // which are 18 apart.
        Assert.Equal(12, obstacles.pno);
        var rows = Host.objects.Where(g => g.name == "row(Clone)" && g.active).Select(g => g.transform.position).ToList();
        Assert.Equal(new float[] { 4, 6, 8 }, rows.Take(3).Select(p => p.x));
        Assert.Equal(new float[] { 10, 28, 46, 64 }, rows.Select(p => p.z).Distinct());
        // 0.1 s later the set at z 10 is gone and a set at 82 has been added, keeping pno at 12;
        // this query also counts inactive copies.
        Host.Run(0.1f);
        Assert.Equal(12, obstacles.pno);
        Assert.Equal(new float[] { 28, 46, 64, 82 }, Host.objects.Where(g => g.name == "row(Clone)").Select(g => g.transform.position.z).Distinct());
    }

    /// <summary>
    /// Builds an office track on its own from a fixed seed. The four piece templates are
    /// deactivated so that only copies count. office.prev is static, so it is set to 0 to stop an
    /// earlier track from changing this one. Returns the active copies after 1 s, in Host.objects
    /// order.
    /// </summary>
    private static GameObject[] Track(int seed)
    {
        Host.Reset();
        Random.seed = seed;
        office.prev = 0;
        office track = Make("office").AddComponent<office>();
        track.o1 = Make("straight").transform;
        track.o2 = Make("turn").transform;
        track.o4 = Make("corner").transform;
        track.o5 = Make("end").transform;
        foreach (Transform part in new[] { track.o1, track.o2, track.o4, track.o5 })
            part.active = false;
        Host.Run(1);
        return Host.objects.Where(g => g.name.EndsWith("(Clone)") && g.active).ToArray();
    }

    [Fact]
    public void OfficeLaysPiecesAlongATurningHeadingOrEndsThem()
    {
        // Seed 0 lays straight, corner, straight. The corner is at z 25.2 and the last straight at
        // (27, 41.2), turned 90 degrees, so the heading swings to +x after the corner. These
        // pieces follow from the stub's random sequence for the seed.
        GameObject[] pieces = Track(0);
        Assert.Equal(new[] { "straight(Clone)", "corner(Clone)", "straight(Clone)" }, pieces.Select(g => g.name));
        Assert.Equal(25.2f, pieces[1].transform.position.z, 3);
        Assert.Equal(27, pieces[2].transform.position.x, 3);
        Assert.Equal(41.2f, pieces[2].transform.position.z, 3);
        Assert.Equal(90, pieces[2].transform.rotation.eulerAngles.y, 2);
        // Seed 2 ends the track after one straight, and office.ono reads 20.
        pieces = Track(2);
        Assert.Equal(new[] { "straight(Clone)", "end(Clone)" }, pieces.Select(g => g.name));
        Assert.Equal(20, office.ono);
    }

    [Fact]
    public void PathLaysFiveStonesInThreeLanes()
    {
        Scenes.Backup();
        path lanes = Make("path").AddComponent<path>();
        lanes.stone = Host.Prefab(Make("stone")).transform;
        Play();
        Host.Run(0.2f);
        var stones = Host.objects.Where(g => g.name == "stone(Clone)").Select(g => g.transform.position).ToList();
        // Stones are laid every 15 units from z 15 to 75, each in a lane at x 247, 250 or 253.
        // Neighbours are never 6 apart, so no stone jumps from one outer lane straight to the
        // other.
        Assert.Equal(new float[] { 15, 30, 45, 60, 75 }, stones.Select(p => p.z));
        Assert.All(stones, p => Assert.Contains(p.x, new float[] { 247, 250, 253 }));
        for (int i = 1; i < stones.Count; i++)
            Assert.NotEqual(6, Math.Abs(stones[i].x - stones[i - 1].x));
    }

    [Fact]
    public void ClonesGoOnResetWhenPassedOrOnContact()
    {
        Scenes.Backup();
        Transform runner = Named("start").transform;
        mult.tn = 3;
        GameObject debris = Make("debris"), debrisClone = Make("debris(Clone)");
        debris.AddComponent<killob>().player = debrisClone.AddComponent<killob>().player = runner;
        GameObject oldPlane = Make("plane(Clone)");
        oldPlane.AddComponent<killplane>();
        GameObject oldGlass = Make("glass(Clone)"), oldTerrain = Make("terrain");
        oldTerrain.transform.parent = oldGlass.transform;
        oldTerrain.AddComponent<killerglassterrain>().plane = Make("pane").transform;
        // Starting a run removes copies left from earlier runs (debris(Clone), plane(Clone)) and
        // the pane linked from the old terrain. It keeps the glass(Clone) holder and the debris
        // that is not a copy.
        Play();
        Assert.True(debrisClone == null && oldPlane == null && oldGlass != null);
        Assert.True(oldTerrain.GetComponent<killerglassterrain>().plane == null);
        Assert.True(debris != null);

        GameObject behind = Make("debris(Clone)", 6.5f, 0, 5);
        behind.AddComponent<killob>().player = runner;
        GameObject plane = Make("plane", 6.5f, -0.5f, 18, 0.5f);
        plane.AddComponent<killplane>();
        GameObject glass = Make("glass"), terrain = Make("terrain", 6.5f, -0.5f, 20, 0.5f), pane = Make("pane");
        terrain.transform.parent = glass.transform;
        terrain.AddComponent<killerglassterrain>().plane = pane.transform;
        GameObject shard = Make("shard", 6.5f, -0.5f, 22, 0.5f), shardClone = Make("shard(Clone)", 6.5f, -0.5f, 24, 0.5f);
        shard.AddComponent<killshatter>();
        shardClone.AddComponent<killshatter>();
        // During play, the debris copy behind the runner at z 5, the plane at 18, the pane linked
        // from the terrain at 20 and the shard copy are all removed. The shard original and the
        // terrain remain, and mult.tn drops from 3 to 1.
        Host.Run(1.2f);
        Assert.Equal(1, mult.tn);
        Assert.True(behind == null && plane == null && pane == null && shardClone == null);
        Assert.True(shard != null && terrain != null);
    }

    /// <summary>
    /// Places a foe with script T on the runner's lane at z, gives it animation and audio, and
    /// links eric and a new "man" object. The links are set by reflection, so T must have public
    /// fields named eric and man; otherwise GetField gives null and SetValue throws.
    /// </summary>
    private static T Foe<T>(string name, float z, Transform eric) where T : MonoBehaviour, new()
    {
        GameObject foe = Make(name, 6.5f, -0.5f, z, 0.5f);
        foe.AddComponent<Animation>();
        foe.AddComponent<AudioSource>();
        T script = foe.AddComponent<T>();
        typeof(T).GetField("eric").SetValue(script, eric);
        GameObject man = Make("man");
        man.AddComponent<Animation>();
        typeof(T).GetField("man").SetValue(script, man.transform);
        return script;
    }

    [Fact]
    public void EnemiesLoseToAnAttackAndOtherwiseKill()
    {
        Scenes.Backup();
        Animation eric = Named("eric").animation;
        killplayer guard = Foe<killplayer>("guard", 25, eric.transform);
        maleog brute = Foe<maleog>("brute", 45, eric.transform);
        Play();
        // With "attack 4" playing for 2 s the runner gets past the guard at z 25 alive: the
        // guard's collider is disabled, and the guard and its man play their animations.
        eric["attack 4"].length = 2;
        eric.Play("attack 4");
        Host.Run(2);
        Assert.Equal(1, start.pos);
        Assert.False(guard.collider.enabled);
        Assert.True(guard.animation.IsPlaying("security") && guard.man.animation.IsPlaying("die"));
        // The brute at 45 is met with no attack playing. The result is a death (start.pos 2),
        // accelerometer.speed at 0, the runner's "death" animation and two sounds from the brute.
        Host.Run(3);
        Assert.Equal(2, start.pos);
        Assert.Equal(0, accelerometer.speed);
        Assert.False(brute.collider.enabled);
        Assert.True(eric.IsPlaying("death"));
        Assert.Equal(2, brute.audio.played.Count);
    }

    [Fact]
    public void APitSinksTheRunnerAndEndsTheRun()
    {
        Scenes.Backup();
        GameObject pit = Make("pit", 6.5f, -0.5f, 20, 0.5f);
        pit.AddComponent<AudioSource>();
        pitcollider fall = pit.AddComponent<pitcollider>();
        fall.blum = new AudioClip();
        fall.Eric = Named("eric").transform;
        fall.ericouter = Named("ericouter").transform;
        fall.cam = Named("Main Camera").transform;
        Play();
        // The pit at z 20 ends the run within 0.6 s.
        Host.Run(0.6f);
        Assert.Equal(2, start.pos);
        // The camera plays "pit" and blum sounds once. After another second the outer runner is at
        // y -6.5 and z 21.5, written as 20 - 1 + 2.5.
        Host.Run(0.5f);
        Assert.True(fall.cam.animation.IsPlaying("pit"));
        Assert.Equal(new[] { fall.blum }, fall.audio.played);
        Host.Run(1);
        Assert.Equal(-6.5f, fall.ericouter.position.y, 3);
        Assert.Equal(20 - 1 + 2.5f, fall.ericouter.position.z, 1);
        Assert.Equal("Score : " + PlayerPrefs.GetInt("Ghs", 0), Named("thisscore").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void GlassPausesSpawningAndBreakingItRollsThrough()
    {
        Scenes.Backup();
        Make("entrance", 6.5f, -0.5f, 18, 0.5f).AddComponent<glassentrance>();
        GameObject pane = Make("pane", 6.5f, -0.5f, 23, 0.5f);
        pane.AddComponent<AudioSource>();
        glassbreak2 glass = pane.AddComponent<glassbreak2>();
        glass.brokenglass = Make("broken").transform;
        glass.brokenglass.active = false;
        glass.player = Named("start").transform;
        glass.eric = Named("eric").transform;
        glass.cam = Named("Main Camera").GetComponent<Camera>();
        glass.background = Make("background").transform;
        glass.score = Named("score").transform;
        glass.inner = Make("inner");
        glass.inner.AddComponent<Renderer>();
        Play();
        // Passing the entrance at z 18 sets start.glass within 0.4 s.
        Host.Run(0.4f);
        Assert.True(start.glass);
        // Reaching the pane at 23 starts the roll, shows the broken-glass copy and hides inner.
        Host.Run(0.5f);
        Assert.True(glass.eric.animation.IsPlaying("roll"));
        Assert.True(Named("broken(Clone)").active);
        Assert.False(glass.inner.renderer.enabled);
        // No blocks spawn while start.glass stays set, for 1.7 s. The flag clears 0.5 s later with
        // "run B" playing again, and blocks return within the next 1.7 s.
        Host.Run(1.7f);
        Assert.True(start.glass);
        Assert.Equal(0, Count("DA block(Clone)"));
        Host.Run(0.5f);
        Assert.False(start.glass);
        Assert.True(glass.eric.animation.IsPlaying("run B"));
        Host.Run(1.7f);
        Assert.NotEqual(0, Count("DA block(Clone)"));
    }

    [Fact]
    public void ClimbToTheRoofThenJumpOffInSlowMotion()
    {
        Scenes.Backup();
        Transform runner = Named("start").transform, eric = Named("eric").transform, cam = Named("Main Camera").transform;
        topcollider climb = Make("top", 6.5f, -0.5f, 20, 0.5f).AddComponent<topcollider>();
        climb.player = runner;
        climb.eric = eric;
        climb.cam = cam;
        GameObject edge = Make("edge", 6.5f, 7.4f, 30, 0.5f);
        edge.AddComponent<AudioSource>();
        topendcollider jump = edge.AddComponent<topendcollider>();
        jump.player = runner;
        jump.eric = eric;
        jump.cam = cam.gameObject.GetComponent<Camera>();
        jump.background = Make("background").transform;
        jump.score = Named("score").transform;
        Play();
        // Meeting top at z 20 starts climb4. 0.5 s later the runner is at y 7.9, and 0.4 s after
        // that it runs on with "run B", the camera plays glassreset and top's collider is off.
        Host.Run(0.6f);
        Assert.True(eric.animation.IsPlaying("climb4"));
        Host.Run(0.5f);
        Assert.Equal(7.9f, runner.position.y, 3);
        Host.Run(0.4f);
        Assert.True(eric.animation.IsPlaying("run B") && cam.animation.IsPlaying("glassreset"));
        Assert.False(climb.collider.enabled);
        // Frames run until start.running clears at the roof edge, at most 500 of them; the jump
        // then plays at half speed (timeScale 0.5).
        for (int frames = 0; start.running && frames < 500; frames++)
            Host.Frame();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(eric.animation.IsPlaying("jump"));
        // The runner is still in the air 1.9 s later and lands at y 0 within 0.2 s more, at z 46,
        // written as 30 - 1 + 17.
        Host.Run(1.9f);
        Assert.True(runner.position.y > 0);
        Host.Run(0.2f);
        Assert.Equal(0, runner.position.y, 3);
        Assert.Equal(30 - 1 + 17, runner.position.z, 1);
    }

    [Fact]
    public void DoorsBreakAndHide()
    {
        Scenes.Backup();
        vathil doors = Make("doors", 6.5f, -0.5f, 20, 0.5f).AddComponent<vathil>();
        doors.d1 = Make("d1").AddComponent<Animation>().transform;
        doors.d2 = Make("d2").AddComponent<Animation>().transform;
        Play();
        // The doors at z 20 play d1 and d2 by 0.55 s, and both are deactivated 0.25 s later.
        Host.Run(0.55f);
        Assert.True(doors.d1.animation.IsPlaying("d1") && doors.d2.animation.IsPlaying("d2"));
        Host.Run(0.25f);
        Assert.False(doors.d1.active || doors.d2.active);
    }

    [Fact]
    public void HintT1HandsOverToT2()
    {
        Scenes.Backup();
        GameObject t1 = Named("t1"), t2 = Named("t2");
        Play();
        // t1 gives way to t2 between 1.45 and 1.55 s after play, logging "enabling t2"; t2 plays
        // "tuit" and is hidden within 1.5 s.
        Host.Run(1.45f);
        Assert.True(t1.active && !t2.active);
        Host.Run(0.1f);
        Assert.True(!t1.active && t2.active && t2.animation.IsPlaying("tuit"));
        Assert.Contains("enabling t2", Host.log);
        Host.Run(1.5f);
        Assert.False(t2.active);
    }

    [Fact]
    public void MyanimSetsTheAnimatorRunning()
    {
        Animator layered = Make("runner").AddComponent<Animator>(), plain = Make("runner").AddComponent<Animator>();
        layered.layerCount = 2;
        layered.gameObject.AddComponent<myanim>();
        plain.gameObject.AddComponent<myanim>();
        // myanim sets layer 1's weight to 1 on the Animator with two layers. The one with default
        // layers keeps 0 there and gets Run true and Speed 1.
        Host.Frame();
        Assert.Equal(1, layered.GetLayerWeight(1));
        Assert.Equal(0, plain.GetLayerWeight(1));
        Assert.True(plain.GetBool("Run"));
        Assert.Equal(1, plain.GetFloat("Speed"));
    }
}
