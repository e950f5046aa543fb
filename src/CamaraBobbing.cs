/*
 * Moves the camera's local height along a sine wave while movement input is held, and puts it back
 * at a fixed height when input stops. Each Update advances a phase timer, scales the sine by input
 * strength and bobbingAmount, and then sets the step size for the next frame from the sprint key.
 */
using System;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class represents a Bobbing-Feature of the Character(while standing or walking).
 */
[Serializable]
[AddComponentMenu("Camera-Control/Bobbing")]
public class CamaraBobbing:MonoBehaviour
{
    private float timer;
    private float bobbingSpeed;
    public float bobbingAmount;
    public float midpoint;
    
    public CamaraBobbing()
    {
        this.bobbingSpeed = 0.12f;
        this.bobbingAmount = 0.25f;
        this.midpoint = 0.67f;
    }
    /*
     * Helps representing a bobbing like effect,
     * controlling multiple factors depending on moving input,left-shift sprinting, waiting.
     */
    public virtual void Update() 
    {    
        float waveSlice = 0;
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");
        if (Mathf.Abs(horizontal) == 0 && Mathf.Abs(vertical) == 0)
            timer = 0;
        else
        {
            // The sine uses the phase from before this frame's step, so the first moving frame
            // gives sin(0) = 0 and keeps the camera at midpoint.
            waveSlice = Mathf.Sin(timer);
            timer = timer + bobbingSpeed;
            if (timer > Mathf.PI * 2)
                timer = timer - (Mathf.PI * 2);
        }
        
        if (waveSlice != 0)
        {
            float translateChange = waveSlice * bobbingAmount;
            float totalAxes = Mathf.Abs(horizontal) + Mathf.Abs(vertical);
            totalAxes = Mathf.Clamp (totalAxes, 0, 1);
            // Example: full forward and sideways input sums to 2, clamped to 1; at sin = 1 the
            // height is 0.67 + 0.25 = 0.92.
            translateChange = totalAxes * translateChange;
            Vector3 localPosition = transform.localPosition;
            localPosition.y = midpoint + translateChange;
            transform.localPosition = localPosition;
        }
        else
        {
            Vector3 localPosition = transform.localPosition;
            localPosition.y = midpoint;
            transform.localPosition = localPosition;
        }   
        
        // Takes effect on the next frame; at 0.06 per frame one 2π cycle lasts about 105 frames,
        // at 0.12 about 52.
        if(Input.GetKey("left shift"))
        {
            bobbingSpeed = 0.12f;
        }
        else
        {
            bobbingSpeed = 0.06f;
        }
    }
    public virtual void Main()
    {
    }
}
