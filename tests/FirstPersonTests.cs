/*
 * Runs the first-person game's scripts in scenes built on SceneTest. Each test builds objects with
 * Make, Player and MakeEnemy, sets device input through Host (axes, keys), advances time with
 * Host.Frame or Host.Run, and then checks positions, rotations, counts, log lines and GUI draws.
 * Most expected figures come from elapsed time, such as walking at 3 units a second, so changing a
 * script's speeds or delays means changing these numbers too.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

using Random = UnityEngine.Random;

public class FirstPersonTests : SceneTest
{
    /// <summary>An enemy at z facing -z, with its sprite, weapon and drops; bullets of that radius.</summary>
    private static Enemy MakeEnemy(float z, float bulletRadius)
    {
        GameObject body = Make("Enemy", 0, 0, z);
        body.tag = "Enemy";
        GameObject weapon = Make("Weapon", 0, 0, z);
        weapon.transform.parent = body.transform;
        body.transform.rotation = Quaternion.Euler(0, 180, 0);
        // The weapon's shots are copies of this prefab, named "EnemyBullet(Clone)", which is the
        // name the shot tests look up and count.
        GameObject bullet = Host.Prefab(Make("EnemyBullet", 0, 0, 0, bulletRadius));
        bullet.AddComponent<EnemyBullet>();
        weapon.AddComponent<EnemyShooting>().EnemyBullet = bullet.AddComponent<Rigidbody>();
        Enemy enemy = body.AddComponent<Enemy>();
        enemy.weapon = weapon;
        enemy.AlienSprite = Make("Sprite");
        enemy.AlienSprite.AddComponent<Renderer>();
        enemy.Texture01 = new Texture2D();
        enemy.Texture02 = new Texture2D();
        // Drops are copies of these prefabs, counted as "Ammo(Clone)" and "Healthpack(Clone)" in
        // the drop test.
        enemy.Ammo = Host.Prefab(Make("Ammo"));
        enemy.Healthpack = Host.Prefab(Make("Healthpack"));
        return enemy;
    }

    [Fact]
    public void CharacterWalksSprintsAndTurns()
    {
        GameObject player = Player(0, 0, 0);
        player.AddComponent<Character>();
        Host.axes["Vertical"] = 1;
        Host.Run(1);
        // Full forward input for 1 s moves the player 3 units, so walking speed is 3 per second.
        Assert.Equal(3, player.transform.position.z, 2);
        // With left shift held, the next second adds 9 (from 3 to 12), three times the walking
        // speed.
        Host.keys.Add("left shift");
        Host.Run(1);
        Assert.Equal(12, player.transform.position.z, 2);
        Host.keys.Clear();
        Host.axes["Vertical"] = 0;
        // Half a second of full turn input gives 100 degrees of yaw, a rate of 200 degrees per
        // second.
        Host.axes["Horizontal"] = 1;
        Host.Run(0.5f);
        Assert.Equal(100, player.transform.rotation.eulerAngles.y, 1);
        Host.axes["Horizontal"] = 0;
        // Walking 1 s on heading 100 degrees moves x by 3·sin(100°), about 2.95, which shows that
        // movement follows the facing.
        Host.axes["Vertical"] = 1;
        Host.Run(1);
        Assert.Equal(3 * Math.Sin(100 * Math.PI / 180), player.transform.position.x, 2);
    }

    /// <summary>
    /// Counts frames until the camera's local height first reaches 0.919, then checks that the peak
    /// lies in 0.919..0.92. The loop stops after 200 passes, and a peak that never comes then fails
    /// the InRange check instead of hanging.
    /// </summary>
    private static int FramesToTop(Transform cam)
    {
        int frames = 0;
        float top = 0;
        while (top < 0.919f && frames++ < 200)
        {
            Host.Frame();
            top = Math.Max(top, cam.localPosition.y);
        }
        Assert.InRange(top, 0.919f, 0.92f);
        return frames;
    }

    [Fact]
    public void CameraBobsWhileMovingFasterWithShiftAndRests()
    {
        Transform cam = Make("Main Camera").AddComponent<CamaraBobbing>().transform;
        Host.Frame();
        // At rest the camera sits at 0.67, so the bob rises about 0.25 above it.
        Assert.Equal(0.67f, cam.localPosition.y, 3);
        Host.axes["Vertical"] = 1;
        int walking = FramesToTop(cam);
        // Releasing forward input puts the camera back at 0.67 within one frame; shift is already
        // held for the next climb.
        Host.axes["Vertical"] = 0;
        Host.keys.Add("left shift");
        Host.Frame();
        Assert.Equal(0.67f, cam.localPosition.y, 3);
        Host.axes["Vertical"] = 1;
        // This uses integer division: if walking is 30, sprinting must reach the peak in fewer
        // than 20 frames.
        Assert.True(FramesToTop(cam) < walking * 2 / 3);
    }

    [Fact]
    public void AmmopacksAddThirtyFlashGreenThenGo()
    {
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        Player(0, 0, 0);
        GameObject pack1 = Make("Ammopack01", 0, 0, 0, 0.5f);
        pack1.AddComponent<Ammopack01>();
        GameObject pack2 = Make("Ammopack02", 0, 0, 0, 0.5f);
        pack2.AddComponent<Ammopack02>();
        // One frame of overlap credits 30 to each counter, one per pack type, and draws two
        // half-transparent green overlays (g and a both 0.5).
        Host.Frame();
        Assert.Equal(30, manager.Ammo01);
        Assert.Equal(30, manager.Ammo02);
        Assert.Equal(2, Host.draws.Count(d => d.color.g == 0.5f && d.color.a == 0.5f));
        // The packs last another 0.25 s but are gone 0.1 s later, and Ammo01 stays at 30, so each
        // pack pays out once.
        Host.Run(0.25f);
        Assert.True(pack1 != null && pack2 != null);
        Host.Run(0.1f);
        Assert.True(pack1 == null && pack2 == null);
        Assert.Equal(30, manager.Ammo01);
    }

    [Fact]
    public void AmmopackIgnoresOtherTagsAndNeedsAGameManager()
    {
        Make("Enemy", 0, 0, 0, 0.5f).tag = "Enemy";
        GameObject pack = Make("Ammopack01", 0, 0, 0, 0.5f);
        pack.AddComponent<Ammopack01>();
        // An overlapping collider tagged "Enemy" neither removes the pack nor logs a pickup.
        Host.Run(0.5f);
        Assert.True(pack != null);
        Assert.DoesNotContain("Ammo01  +10", Host.log);
        // When the player overlaps the pack and no GameManager exists, "GameManager missing! ^^"
        // is logged.
        Player(0, 0, 0);
        Host.Frame();
        Assert.Contains("GameManager missing! ^^", Host.log);
    }

    [Fact]
    public void DoorOpensOnSpaceWithThePlayerInsideWaitsAndCloses()
    {
        GameObject door = Make("Door01", 0, 0, 0, 1);
        door.AddComponent<Door01>();
        // Holding space for 1 s with the player at z 5, outside the door's radius of 1, leaves the
        // door closed at z 0.
        GameObject player = Player(0, 0, 5);
        Host.keys.Add("space");
        Host.Run(1);
        Assert.Equal(0, door.transform.position.z, 3);
        player.transform.position = new Vector3(0, 0, 1);
        // Frames run until the door passes -2.005, at most 1000 of them, so a stalled door fails
        // the next assert instead of hanging.
        for (int frames = 0; door.transform.position.z > -2.005f && frames < 1000; frames++)
            Host.Frame();
        Assert.Equal(-2.01f, door.transform.position.z, 3);
        // After the key is released the door stays open for 1.5 s and is back at 0 within 15 s
        // more.
        Host.keys.Clear();
        Host.Run(1.5f);
        Assert.Equal(-2.01f, door.transform.position.z, 3);
        Host.Run(15);
        Assert.Equal(0, door.transform.position.z, 3);
    }

    [Fact]
    public void EnemyWalksUpAnimatesAndFiresOncePerSecond()
    {
        Player(0, 0, 0);
        Enemy enemy = MakeEnemy(10, 0);
        // Going from z 10 to z 9 in 0.4 s is 2.5 units per second toward the player.
        Host.Run(0.4f);
        Assert.Equal(9, enemy.transform.position.z, 3);
        // The sprite shows Texture02 at 0.4 s and Texture01 at 0.6 s, so the two textures
        // alternate.
        Assert.Same(enemy.Texture02, enemy.AlienSprite.renderer.material.mainTexture);
        Host.Run(0.2f);
        Assert.Same(enemy.Texture01, enemy.AlienSprite.renderer.material.mainTexture);
        Host.Run(2.9f);
        // At 3.5 s the enemy is between 4.45 and 4.5, well short of the 1.25 that 2.5 per second
        // would reach, so it stops closing in. Four shots in 3.5 s means one per second, with the
        // first at the start.
        Assert.InRange(enemy.transform.position.z, 4.45f, 4.5f);
        Assert.Equal(4, Count("EnemyBullet(Clone)"));
    }

    [Fact]
    public void DeadEnemiesDropAmmoAHealthPackOrNothing()
    {
        Player(0, 0, 0);
        // Seed 7 fixes the stub's random sequence, and that sequence is what makes all three
        // outcomes appear among these 12 enemies.
        Random.seed = 7;
        for (int i = 0; i < 12; i++)
            MakeEnemy(10, 0).health = 0;
        Host.Frame();
        Host.Frame();
        int ammo = Count("Ammo(Clone)"), packs = Count("Healthpack(Clone)");
        int none = Host.log.Count(l => l == "Dropped nothing :(");
        Assert.True(ammo > 0 && packs > 0 && none > 0);
        // Each dead enemy gives exactly one outcome: an ammo copy, a health-pack copy or the log
        // line.
        Assert.Equal(12, ammo + packs + none);
        Assert.Equal(0, Count("Enemy"));
    }

    [Fact]
    public void EnemyShotFliesAndHitsThePlayerForThirty()
    {
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        Player(0, 0, 0);
        MakeEnemy(10, 0.1f);
        Host.Frame();
        GameObject shot = Named("EnemyBullet(Clone)");
        Host.Run(0.2f);
        // The shot is spawned in the first frame; 0.2 s later it is at 7.95, about 10 units per
        // second toward the player.
        Assert.Equal(7.95f, shot.transform.position.z, 2);
        Host.Run(0.8f);
        // Within another 0.8 s it hits the player: health falls from 100 to 70 and a
        // half-transparent red overlay (r 0.5, g 0, a 0.5) is drawn.
        Assert.Equal(70, manager.playerHealth);
        Assert.Contains(Host.draws, d => d.color.r == 0.5f && d.color.g == 0 && d.color.a == 0.5f);
        // The shot is removed and health is unchanged, so one shot hits only once.
        Host.Run(0.35f);
        Assert.True(shot == null);
        Assert.Equal(70, manager.playerHealth);
    }

    [Fact]
    public void EnemyShotHittingAnythingElseJustGoes()
    {
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        Player(0, 0, -20);
        // A wall of radius 1 at z 5 stands between the enemy at 10 and the player at -20.
        Make("Wall", 0, 0, 5, 1);
        MakeEnemy(10, 0.1f);
        Host.Frame();
        Assert.Equal(1, Count("EnemyBullet(Clone)"));
        Host.Run(0.6f);
        // The shot is gone after meeting the wall, and with one shot per second the next is not
        // yet fired.
        Assert.Equal(0, Count("EnemyBullet(Clone)"));
        Assert.Equal(100, manager.playerHealth);
    }

    [Fact]
    public void BulletTakesFiftyFromAnEnemyAndGoesOnAnyContact()
    {
        Player(0, 0, -30);
        Enemy enemy = MakeEnemy(10, 0);
        // MakeEnemy gives the body no radius, so a collider of radius 1 is added for the bullet to
        // meet.
        enemy.gameObject.AddComponent<Collider>().radius = 1;
        // This shot flies along the default facing, +z, into the enemy; the stray is turned to -z
        // and meets the wall at (5, 0, -5).
        GameObject shot = Make("Bullet", 0, 0, 0, 0.1f);
        shot.AddComponent<Bullet>();
        Make("Wall", 5, 0, -5, 1);
        GameObject stray = Make("Bullet", 5, 0, 0, 0.1f);
        stray.transform.rotation = Quaternion.Euler(0, 180, 0);
        stray.AddComponent<Bullet>();
        Host.Run(0.3f);
        Assert.Equal(50, enemy.health);
        Assert.True(shot == null && stray == null);
    }

    [Fact]
    public void FinishFreezesTimeMutesAndShowsTheWin()
    {
        Finish finish = Make("Finish", 0, 0, 0, 1).AddComponent<Finish>();
        finish.goalTexture = new Texture2D();
        GameObject player = Player(0, 0, 5);
        // Facing -z from z 5 at 3 units per second, the player reaches the finish at the origin
        // well within 2 s.
        player.transform.rotation = Quaternion.Euler(0, 180, 0);
        player.AddComponent<Character>();
        Host.axes["Vertical"] = 1;
        Host.Run(2);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains(Host.draws, d => d.texture == finish.goalTexture);
        // With timeScale at 0, another second of forward input leaves the player exactly where it
        // was.
        float z = player.transform.position.z;
        Host.Run(1);
        Assert.Equal(z, player.transform.position.z);
    }

    [Fact]
    public void SimpleObjectRotationTurnsAboutY()
    {
        GameObject pickup = Make("Pickup");
        pickup.AddComponent<SimpleObjectRotation>().rotate = 90;
        Host.Run(1);
        // rotate is in degrees per second: 90 for 1 s gives a yaw of 90.
        Assert.Equal(90, pickup.transform.rotation.eulerAngles.y, 1);
    }

    [Fact]
    public void SmoothLookAtTurnsUprightToFaceTheCharacter()
    {
        Player(5, 3, 5);
        GameObject sprite = Make("Sprite");
        Rigidbody body = sprite.AddComponent<Rigidbody>();
        sprite.AddComponent<SmoothLookAt>();
        Host.Frame();
        // The player at (5, 3, 5) lies at 45 degrees of yaw from the origin. Zero x and z
        // quaternion parts mean the sprite turns only about y, ignoring the player's height of 3.
        Assert.Equal(45, sprite.transform.rotation.eulerAngles.y, 1);
        Assert.Equal(0, sprite.transform.rotation.x);
        Assert.Equal(0, sprite.transform.rotation.z);
        Assert.True(body.freezeRotation);
    }

    [Fact]
    public void TriggerFreesTheBodyWhileSomethingIsInside()
    {
        GameObject crate = Make("Crate", 0, 0, 0, 1);
        Rigidbody body = crate.AddComponent<Rigidbody>();
        body.isKinematic = true;
        crate.AddComponent<trigger>();
        // The player at z 1 touches the crate's radius of 1, which makes the body non-kinematic;
        // moving the player to z 5 sets isKinematic again.
        GameObject player = Player(0, 0, 1);
        Host.Frame();
        Assert.False(body.isKinematic);
        player.transform.position = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.True(body.isKinematic);
    }
}
