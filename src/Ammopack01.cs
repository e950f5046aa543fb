/*
 * Adds ammo to the GameManager when the player walks into this pickup, then flashes a tinted
 * full-screen texture and removes the pickup. OnTriggerEnter runs as a coroutine: it finds the
 * GameManager object by name, adds value to its Ammo01 count, raises intensity, waits duration
 * seconds and then destroys the pickup. OnGUI reads the shared intensity field on every GUI pass,
 * so the flash shows only during that wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class represents a simple Function to get ammo on collection.
 */

[Serializable]
[AddComponentMenu("Pickable/Ammopack01")]
public class Ammopack01:MonoBehaviour
{
    
    public Texture2D blankTexture;
    private float intensity;
    private float red;
    private float green;
    private float blue;
    /// <summary>
    /// Amount added per pickup; as a public serialized field, a value set in the inspector replaces
    /// the constructor's 30.
    /// </summary>
    public int value;
    private float duration;
    private GameObject Manager;
    
    public Ammopack01()
    {
        this.red = 0.1f;
        this.green = 0.5f;
        this.blue = 0.2f;
        this.value = 30;
        this.duration = 0.3f;
    }
    
    /*
     * On collision, adds value to player's 'ammo01' balance and destroys ammopack.
     * 
     * OnTriggerEnter is a Coroutine, helps fading efects.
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
            print("Ammo01  +10");
            ((GameManager) Manager.GetComponent(typeof(GameManager))).Ammo01 = value + ((GameManager) Manager.GetComponent(typeof(GameManager))).Ammo01;
            // The half-opacity tint (0.1, 0.5, 0.2) stays on screen for the whole 0.3 second wait,
            // because the pickup is destroyed only after it.
            intensity = 0.5f;
            yield return new WaitForSeconds(duration);
            intensity = 0;
            Destroy(gameObject); 
        }
    }
    /*
     * Shows texture-flashing with the current intensity.
     */
    public virtual void OnGUI() 
    {
        Color color = GUI.color;
        GUI.color = new Color(red, green, blue, intensity);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blankTexture);
        GUI.color = color;
    }
    public virtual void Main()
    {
    }
}
