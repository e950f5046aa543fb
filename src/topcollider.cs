/*
 * When a collider named "Bip01 Pelvis" enters, plays "climb4" on eric and lifts player to y 7.9
 * over 0.5 seconds through MoveObject. After 0.8 seconds it starts "run B" and disables this
 * collider.
 */
using System;
using UnityEngine;

[Serializable]
public class topcollider : MonoBehaviour
{
    public Transform player;

    public Transform eric;

    public Transform cam;

    public void Start()
    {
    }

    public virtual System.Collections.IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0.0f;
        // Time 0.5 gives rate 2, so i passes 1 after about half a second of scaled frame time;
        // Lerp clamps i, so the final frame sets endPos exactly.
        float rate = 1.0f / time;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.name == "Bip01 Pelvis")
        {
            Debug.Log("in");
            start.climbing = false;
            eric.animation.Play("climb4");
            StartCoroutine_Auto(MoveObject(this.player.transform, this.player.position, new Vector3(this.player.position.x, 7.9f, this.player.position.z), 0.5f));
            start.roofrun = true;
            yield return new WaitForSeconds(0.8f);
            start.running = true;
            eric.animation.Play("run B");
            cam.animation.Play("glassreset");
            this.collider.enabled = false;
        }
    }

    public void Main()
    {
    }
}
