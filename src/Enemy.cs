/*
 * Runs one enemy: each frame it measures the distance to the object named Character, handles death
 * with a random drop, walks forward while engaged and out of close range, and starts the
 * walk-animation and firing coroutines. Those coroutines clear hasRendered and hasShot and set
 * them again after their waits, so Update starts a new cycle only once the previous one's waits
 * have passed. Health is lowered from outside, for example by Bullet on a hit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class represents a simple Enemy with Animation and Trigger-Sprint and weapon-firing.
 */
[Serializable]
[AddComponentMenu("Enemy/Enemy'AI'")]
public class Enemy:MonoBehaviour
{
    public int health;
    private object dropMode;
    public GameObject Ammo;
    public GameObject Healthpack;
    private bool triggered;
    public GameObject Player;
    public float minDistance;
    private bool walking;
    public Texture2D Texture01;
    public Texture2D Texture02;
    private int activeTexture;
    public GameObject AlienSprite;
    private float distance;
    public GameObject weapon;
    private bool hasRendered;
    private bool hasShot;
    
    public Enemy()
    {
        this.health = 100;
        this.triggered = true;
        this.minDistance = 4.5f;
        this.activeTexture = 1;
        this.hasRendered = true;
        this.hasShot = true;
    }
    
    public virtual void Start()
    {
        // Integer Random.Range excludes its upper bound, so the drop is 0, 1 or 2: 1 spawns Ammo,
        // 2 spawns Healthpack, 0 drops nothing.
        dropMode = Random.Range(0, 3);
        if (GameObject.Find("Character"))
            Player = GameObject.Find("Character");
        else
            print("Character missing! ^^");
    }
    /*
     * Control transition, Enemy-mortality, Animation,
     * distance to Player with following, attack
     */
    public virtual void Update() 
    {
        distance = Vector3.Distance(transform.position, Player.transform.position);
        // With the default 100 health and Bullet's default 50 hitpoints, the second hit reaches 0.
        if (health <= 0)
        {
            print("Enemy killed! :D");
            if (RuntimeServices.EqualityOperator(dropMode, 1))
            {
                Instantiate(Ammo, transform.position, transform.rotation);
                print("Got it's Ammo");
            }
            else
                if (RuntimeServices.EqualityOperator(dropMode, 2))
                {
                    Instantiate(Healthpack, transform.position, transform.rotation);
                    print("New healthpack!");
                }
                else
                    print("Dropped nothing :(");
            // Destroy takes effect after the current frame, so the rest of this Update still runs
            // once.
            Destroy(gameObject);
        }
        // Steps 0.05 along its own forward axis per frame and stops within minDistance (4.5) of
        // the player.
        if (triggered && !(distance <= minDistance))
            transform.Translate(0, 0, 0.05f);
        if (hasRendered)
            StartCoroutine_Auto(AnimateWalk());
        if (!(distance >= 7))
            triggered = true;
        if (hasShot)
            StartCoroutine_Auto(Fire());
    } 
    /*
     * Animation section,(coroutines), switching texture depending on movement.
     */
    public virtual IEnumerator AnimateWalk() 
    {
        while (triggered && distance > minDistance)
        {
            hasRendered = false;
            AlienSprite.renderer.material.mainTexture = Texture02;
            yield return new WaitForSeconds(0.5f);
            AlienSprite.renderer.material.mainTexture = Texture01;
            yield return new WaitForSeconds(0.5f);
            hasRendered = true;
        }
    }
    /*
     * firing through the EnemyShooting-Class with cooldown (timer yield). Cooldown controls fire-rate.
     */
    public virtual IEnumerator Fire() 
    {
        // When not engaged, hasShot stays true and Update tries again next frame; otherwise at
        // most one shot per second.
        if (triggered)
        {
            hasShot = false;
            ((EnemyShooting) weapon.GetComponent(typeof(EnemyShooting))).Shoot();
            yield return new WaitForSeconds(1);
            hasShot = true;
        }
    }
    public virtual void Main()
    {
    }
}
