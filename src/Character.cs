/*
 * Drives a CharacterController from input: the horizontal axis turns the object about its vertical
 * axis and the vertical axis moves it along its facing, faster while left shift is held.
 */
using System;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class represents a simple Movement-Control.
 */
[Serializable]
[AddComponentMenu("Character-Control/Character")]
public class Character:MonoBehaviour
{
    public float walk;
    public int sprintFactor;
    public float rotationSpeed;
    
    public Character()
    {
        this.walk = 3f;
        this.sprintFactor = 3;
        this.rotationSpeed = 200f;
    }
    /*
     * Helps controlling a Smooth-Rotation and Sprinting.
     */
    public virtual void Update() 
    {
        float moveRotation = Input.GetAxis("Horizontal") * rotationSpeed;
        transform.Rotate(0, moveRotation*Time.deltaTime, 0);
        float moveDir = Input.GetAxis("Vertical") * walk;
        
        if(Input.GetKey("left shift"))
            moveDir = moveDir * sprintFactor;
        CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
        Vector3 dir = transform.TransformDirection(Vector3.forward);
        // Example: full forward input gives 3 units per second, or 9 with the sprint factor;
        // SimpleMove treats this as a speed and applies gravity itself.
        controller.SimpleMove(dir * moveDir);	
    }
    public virtual void Main()
    {
    }
}
