/*
 * Turns this object each frame to face the object named Character, keeping only the turn about the
 * vertical axis so it stays upright.
 */
using System;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class represents a simple Look-At movement towards the Character.
 */
[Serializable]
[AddComponentMenu("Camera-Control/Sprite")]
public class SmoothLookAt:MonoBehaviour
{
    public GameObject target;
    
    public virtual void LateUpdate() 
    {
        if (target)
        {
            transform.LookAt(target.transform);
            // Quaternion is a struct, so each component is cleared on a copy and written back;
            // zeroing x and z leaves a rotation about the y axis only.
            Quaternion rotation = transform.rotation;
            rotation.z = 0;
            transform.rotation = rotation;
            rotation = transform.rotation;
            rotation.x = 0;
            transform.rotation = rotation;
        }
    }
    
    public virtual void Start()
    {
        if (rigidbody)
            rigidbody.freezeRotation = true;
        if (GameObject.Find("Character"))
            target = GameObject.Find("Character");
        else
            print("Rename your Player 'Character'!");
    }
    public virtual void Main()
    {
    }
}
