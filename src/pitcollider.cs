[System.Serializable]
public partial class pitcollider : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip blum;
    public UnityEngine.Transform Eric;
    public UnityEngine.Transform ericouter;
    public UnityEngine.Transform cam;
    /// <summary>
    /// Same per-frame linear move as a clamped Lerp over time seconds, logging each step.
    /// </summary>
    public virtual System.Collections.IEnumerator MoveObject(UnityEngine.Transform thisTransform, UnityEngine.Vector3 startPos, UnityEngine.Vector3 endPos, float time)
    {
        float i = 0;
        float rate = 1 / time;
        while (i < 1)
        {
            i += UnityEngine.Time.deltaTime * rate;
            thisTransform.position = UnityEngine.Vector3.Lerp(startPos, endPos, i);
            UnityEngine.Debug.Log("moving");
            yield return null;
        }
    }

    /// <summary>
    /// Unity runs this trigger as a coroutine, so the wait below delays only this handler.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
    {
        UnityEngine.Debug.Log("TRIGGER " + gameObject.name + " with " + other.gameObject.name);
        // Only the collider named Bip01 Pelvis ends the run. It sinks ericouter 5 down and 2.5
        // forward over 1 second, stops accelerometer.speed, and sets start.pos and npos to 2 for
        // start.Update to show results.
        if (other.gameObject.name == "Bip01 Pelvis")
        {
            StartCoroutine(MoveObject(ericouter.transform, ericouter.position, new UnityEngine.Vector3(ericouter.position.x, ericouter.position.y - 5, ericouter.position.z + 2.5f), 1));
            // The border plays its sound at once, while a pit plays it after the delay.
            if (gameObject.name == "border")
            {
                audio.volume = 1;
                audio.PlayOneShot(blum);
            }
            accelerometer.speed = 0;
            global::start.pos = 2;
            global::start.npos = 2;
            // Eric may be unassigned; the death crossfade runs only when it is set.
            if (null != Eric)
                Eric.animation.CrossFade("death B", 1);
        }
        else
            yield break;
        // Only for the pelvis: after 0.2 s the camera plays "pit", and a pit plays its sound.
        yield return new UnityEngine.WaitForSeconds(0.2f);
        cam.animation.Play("pit");
        if (gameObject.name == "pit")
        {
            audio.volume = 1;
            audio.PlayOneShot(blum);
        }
    }
}
