using System;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/*
 * Parent-Class represents Level-End Function. OnTriggerPlayer activates win screen and freezes the level.
 */
[Serializable]
[AddComponentMenu("Level/Finish")]
public class Finish:MonoBehaviour
{
    public Texture2D goalTexture;
    private bool finish;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update() 
    {
    }
    /*
     * Freezes the game by time.timeScale
     */
    public virtual void OnTriggerEnter(Collider other) 
    {
        // Only objects tagged "Player" end the level.
        string tag = other.transform.tag;
        if (tag == "Player")
        {
            finish = true;
            print("Finished the Level!");
            // timeScale 0 pauses WaitForSeconds and deltaTime-scaled motion, but Update and OnGUI
            // keep running. Neither timeScale nor volume is restored here.
            Time.timeScale = 0;
            AudioListener.volume = 0;
        }
    }
    /*
     * Helps displaying the victory-texture.
     */
    public virtual void OnGUI() 
    {
        // Once set, the win texture covers the whole screen on every GUI pass.
        if (finish)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), goalTexture);
    }
    public virtual void Main()
    {
    }
}
