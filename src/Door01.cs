using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/*
 * Parent-Class represents Tuto-Door with simple Trigger and Translation-Animation on Triggered.
 */
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

[Serializable]
[AddComponentMenu("Level/Door01")]
public class Door01:MonoBehaviour
{
    private bool triggered;
    public int openForSec;
    public int speed;
    private bool opened;
    private bool doorActive;
    
    public Door01()
    {
        this.openForSec = 2;
        this.speed = 1;
    }
    
    public virtual void Start()
    {
    }
    /*
     * Helps controlling a if on space pressed and trigger the door-opening-script.
     */
    public virtual void Update() 
    {
        // doorActive stops holding space from starting a new OnDoor every frame while one is
        // running.
        if (Input.GetKey("space") && triggered && !doorActive)
            StartCoroutine_Auto(OnDoor());
    }
    /*
     * Helps controlling door-animation with loops.
     * 
     * Multiple loops for goingUp, waitingForSec and closing the door.
     */
    public virtual IEnumerator OnDoor() 
    {
        doorActive = true;
        int i = 0;
        // Integer division; speed must not be 0. With speed 1 this is 201 steps of 0.01, about
        // 2.01 units over at least 10 seconds. Any speed above 200 gives a single step.
        while (i <= 200 / speed)
        {
            transform.Translate(0, 0, -0.01f*speed);
            yield return new WaitForSeconds(0.05f);
            i++;
        }
        yield return new WaitForSeconds(openForSec);
        int j = 0;
        // The closing loop mirrors the opening count, so the door returns to its start position.
        while (j <= 200 / speed)
        {
            transform.Translate(0, 0, 0.01f*speed);
            yield return new WaitForSeconds(0.05f);
            j++;
        }
        // Only once the door is fully closed can space open it again.
        doorActive= false;
    } 
    /*
     * OnTriggerEnter marks the door as triggered on Player-collision.
     */
    public virtual void OnTriggerEnter(Collider other) 
    {
        string tag = other.transform.tag;
        // Only objects tagged "Player" arm the door.
        if (tag == "Player")
        { 
            triggered = true;
            print ("Triggered by Player! :)");
        }
    }
    /*
     * OnTriggerExit clears the trigger on Player-exit.
     */
    public virtual void OnTriggerExit(Collider other) 
    {  
        string tag = other.transform.tag;
        if (tag == "Player")
        {
            triggered = false;
            print ("Player left Trigger! ;(");
        }
    }
    public virtual void Main()
    {
    }
}
