/*
 * Moves a projectile forward by a fixed step each frame and resolves its first trigger contact. On
 * touching the player it lowers GameManager's playerHealth by Hitpoints, shows a red full-screen
 * flash for duration seconds and then destroys itself; any other contact destroys it at once. The
 * flash is drawn in this object's OnGUI, so it ends when the bullet is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class represents a Bullet-Projectile spawned by the Enemy's weapon with speed.
 * 
 * ==Collision==
 * Player: deal damage
 * anything else: destroys the bullet
 */
[Serializable]
[AddComponentMenu("Util/EnemyBullet")]
public class EnemyBullet:MonoBehaviour
{
    public Texture2D blankTexture;
    private float intensity;
    private float red;
    private float green;
    private float blue;
    private float duration;
    private GameObject Manager;
    public int Hitpoints;
    public float speed;
    
    public EnemyBullet()
    {
        // Green and blue keep their default 0, so the flash is pure red at the 0.5 alpha set on
        // impact.
        this.red = 0.5f;
        this.duration = 0.3f;
        this.Hitpoints = 30;
        this.speed = 20f;
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update() 
    {
        // Each frame starts a coroutine that translates once immediately: at speed 20 that is 0.2
        // units along the local forward axis per frame.
        StartCoroutine_Auto(bulletMovement());
    }
    
    /*
     * Damage Output subtracted from GameManager.playerHealth.
     */
    public virtual IEnumerator OnTriggerEnter(Collider other) 
    {
        string contact = other.transform.tag;
        if (contact == "Player")
        {
            if (GameObject.Find("GameManager"))
                Manager = GameObject.Find("GameManager");
            else
                print("GameManager missing! ^^");
            if (Manager.GetComponent(typeof(GameManager)) as GameManager)
            {
            }
            else
                print("Assign the 'GameManager'-Script to the GameManager!!");
            print("Ouch!");
            ((GameManager) Manager.GetComponent(typeof(GameManager))).playerHealth = ((GameManager) Manager.GetComponent(typeof(GameManager))).playerHealth - Hitpoints;
            intensity = 0.5f;
            yield return new WaitForSeconds(duration);
            intensity = 0;
            Destroy(gameObject);
        }
        else
            Destroy(gameObject);
    }
    /*
     * Texture-Flash on Player-Impact.
     */
    public virtual void OnGUI() 
    {
        Color color = GUI.color;
        GUI.color = new Color(red, green, blue, intensity);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blankTexture);
        GUI.color = color;
    }
    public virtual IEnumerator bulletMovement() 
    {
        transform.Translate(0, 0, 0.01f*speed);
        yield return new WaitForSeconds(0.05f);
    }
    public virtual void Main()
    {
    }
}
