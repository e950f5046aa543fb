/*
 * When "Bip01 Pelvis" enters, clears the static flag o. If both d1 and d2 are assigned, it plays
 * their animations "d1" and "d2" and then, after 0.22 seconds of scaled time, deactivates both.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class vathil : MonoBehaviour
{
    [NonSerialized]
    public static bool o;

    public Transform d1;

    public Transform d2;

    // Use this for initialization
    public void Start()
    {
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "Bip01 Pelvis")
        {
            o = false;

            // If either is unassigned, only o is cleared.
            if ((d1 != null) && (d2 != null))
            {
                this.d1.transform.animation.Play("d1");
                this.d2.transform.animation.Play("d2");
                yield return new WaitForSeconds(0.22f);
                this.d1.active = false;
                this.d2.active = false;
            }
        }
    }

    // Update is called once per frame
    public void Update()
    {
    }

    public void Main()
    {
    }
}
