using System;
using UnityEngine;

[Serializable]
public class trigger : MonoBehaviour
{
    /// <summary>
    /// The body is under physics only while something is inside the trigger, and kinematic again
    /// once it leaves.
    /// </summary>
    public virtual void OnTriggerEnter()
    {
        this.transform.rigidbody.isKinematic = false;
    }

    public virtual void OnTriggerExit()
    {
        this.transform.rigidbody.isKinematic = true;
    }

    // Use this for initialization
    public void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
    }

    public void Main()
    {
    }
}
