using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class represents a simple function of DamageObject.
 * 
 * ==Collision==
 * enemies:deal damage, destroys bullet.
 * 
 * ==Movement==
 * travels towards targets
 */
[Serializable]
[AddComponentMenu("Util/Bullet")]
public class Bullet:MonoBehaviour
{
    public int hitpoints;
    public float speed;
    
    public Bullet()
    {
        this.hitpoints = 50;
        this.speed = 100f;
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update() 
    {
        // Each coroutine translates once before waiting, so the bullet moves 0.01 * speed units
        // every frame, 1 unit at the default 100.
        StartCoroutine_Auto(bulletMovement());
    }
    
    /*
     * Controls collision-reaction, deals damage to NPC/Enemies and destroying itself afterwards.
     */
    public virtual void OnTriggerEnter(Collider other) 
    {
        // Only Enemy-tagged colliders take damage; at 50 per hit a default 100-health enemy dies
        // on the second hit.
        if (other.transform.tag == "Enemy")
        {
            if (other.GetComponent(typeof(Enemy)) as Enemy)
            {
            }
            else
                print("Assign the 'Enemy'-Script to the NPC!!");
            print("Enemy Hit!");
            ((Enemy) other.GetComponent(typeof(Enemy))).health = ((Enemy) other.GetComponent(typeof(Enemy))).health - hitpoints;
        }
        // Any trigger contact destroys the bullet, whether it hit an enemy or not.
        Destroy(gameObject);
    }
    /*
     * Controls bullet-movement. change coefficient for faster or slower firing.
     */
    public virtual IEnumerator bulletMovement() 
    {
        transform.Translate(0, 0, 0.01f*speed);
        yield return new WaitForSeconds(0.01f);
    }
    public virtual void Main()
    {
    }
}
