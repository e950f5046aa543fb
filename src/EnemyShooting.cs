/*
 * Spawns one EnemyBullet prefab at this object's position and rotation on every Shoot call, so the
 * weapon's facing sets the bullet's direction.
 */
using System;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class spawning EnemyBullets.
 */
[Serializable]
[AddComponentMenu("Enemy/Weapon")]
public class EnemyShooting:MonoBehaviour
{
    public Rigidbody EnemyBullet;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update() 
    {
    }
    /*
     * Instantiation for EnemyBullets.
     */
    public virtual void Shoot() 
    {
        Instantiate(this.EnemyBullet, transform.position, transform.rotation);
    }
    public virtual void Main()
    {
    }
}
