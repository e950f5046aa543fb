using System;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class holds the player's balance: ammo for both weapons and health.
 * 
 * Pickups and enemy bullets find it on the object named "GameManager".
 */
[Serializable]
[AddComponentMenu("Level/GameManager")]
public class GameManager:MonoBehaviour
{
    public int Ammo01;
    public int Ammo02;
    public int playerHealth;
    
    public GameManager()
    {
        this.playerHealth = 100;
    }
    public virtual void Main()
    {
    }
}
