/*
 * On entry of "Bip01 Pelvis", hides score and background, clears start.running, plays the zoom
 * clip and halves Time.timeScale. It then starts "zoomout" and "jump", and moves player down to y
 * 0 and 17 units forward in z through MoveObject.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class topendcollider : MonoBehaviour
{
    public Transform player;

    public Transform eric;

    public Camera cam;

    public AudioClip zoom;

    public Transform background;

    public Transform score;

    public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0.0f;
        float rate = 1.0f / time;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            Debug.Log("moving");
            yield return null;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.name == "Bip01 Pelvis")
        {
            score.active = false;
            start.running = false;
            this.audio.PlayOneShot(zoom);
            // Time.deltaTime is scaled, so at 0.5 the one-second MoveObject below takes about two
            // real seconds.
            Time.timeScale = 0.5f;
            cam.animation.Play("zoomout");
            background.active = false;
            eric.animation.Play("jump");
            start.roofrun = true;
            StartCoroutine_Auto(MoveObject(player.transform, player.position, new Vector3(player.position.x, 0, player.position.z + 17), 1));
        }
    }

    public void Main()
    {
    }
}
