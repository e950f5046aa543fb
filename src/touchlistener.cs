/*
 * Handles touch input by casting a ray from cam through the first touch and acting on the name of
 * the object hit within 5 units. While start.pos is 1 it handles the rate, like and pause buttons.
 * While start.pos is 2 it handles the gohome button, which resets start.pos and start.npos to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class touchlistener : MonoBehaviour
{
    private Ray ray1;

    public RaycastHit hit1;

    public Camera cam;

    public Transform pause;

    public Transform Rate;

    public Transform like;

    public AudioClip pick;

    /// <summary>
    /// Tracks whether the pause button has set Time.timeScale to 0; mytex1 is shown while unpaused
    /// and mytex2 while paused.
    /// </summary>
    public bool paused;

    public Texture mytex1;

    public Texture mytex2;

    public void Update()
    {
        // Only exactly one touch counts here, while state 2 below accepts any number of touches.
        if ((start.pos == 1) && Input.touchCount == 1)
        {
            ray1 = cam.ScreenPointToRay(Input.GetTouch(0).position);

            if (Physics.Raycast(ray1, out hit1, 5))
            {
                Debug.Log("hit name " + hit1.transform.name + " " + Input.GetTouch(0).phase);

                if (hit1.transform.name == "Rate")
                {
                    // Unlike pause, this branch and the like branch do not check the touch phase,
                    // so they act on any frame in which the touch lies over the button.
                    this.audio.PlayOneShot(pick);
                    Rate.active = false;
                    Application.OpenURL("market://details?id=com.example.citydash");
                    Debug.Log("Rating");
                }
                else if (hit1.transform.name == "likeus")
                {
                    this.audio.PlayOneShot(pick);
                    like.active = false;
                    Application.OpenURL("https://www.facebook.com/examplegamestudio");
                    Debug.Log("Liking");
                }
                else if (hit1.transform.name == "pause")
                {
                    // Checking for Ended makes one tap toggle pause once, rather than on every
                    // frame the finger is held.
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        Debug.Log("pause");
                        this.audio.PlayOneShot(pick);
                        if (!this.paused)
                        {
                            this.pause.renderer.material.mainTexture = this.mytex2;
                            this.paused = true;
                            Time.timeScale = 0;
                        }
                        else
                        {
                            this.pause.renderer.material.mainTexture = this.mytex1;
                            this.paused = false;
                            Time.timeScale = 1.0f;
                        }
                    }
                }
            }
        }
        else if (start.pos == 2 && Input.touchCount > 0)
        {
            ray1 = cam.ScreenPointToRay(Input.GetTouch(0).position);

            if (Physics.Raycast(ray1, out hit1, 5))
            {
                if (hit1.transform.name == "gohome")
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        start.npos = 0;
                        start.pos = 0;
                    }
                }
            }
        }
    }

    public void Main()
    {
    }
}
