/*
 * Once its "tuit" animation stops playing, deactivates its own object. If that object is named
 * "t1" and start.pos is 1, it activates t2 and plays "tuit" there.
 */
using System;
using UnityEngine;

[Serializable]
public class tutorialscript : MonoBehaviour
{
    public GUITexture t2;

    // Use this for initialization
    public void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
        if (!this.animation.IsPlaying("tuit"))
        {
            this.gameObject.active = false;

            if (this.gameObject.transform.name == "t1" && (start.pos == 1))
            {
                t2.active = true;
                t2.animation.Play("tuit");
                Debug.Log("enabling t2");
            }
        }
    }

    public void Main()
    {
    }
}
