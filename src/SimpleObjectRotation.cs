using System;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class represents an object that is supposed to be rotated over time (Like a pickup-Item).
 */
[Serializable]
public class SimpleObjectRotation:MonoBehaviour
{
    public float rotate;
    
    public SimpleObjectRotation()
    {
        this.rotate = 1f;
    }
    
    public virtual void Update() 
    {
        // rotate is degrees per second about local Y; the default 1 makes one full turn in 360
        // seconds.
        transform.Rotate(0, rotate*Time.deltaTime, 0);
    }
    
    public virtual void Main()
    {
    }
}
