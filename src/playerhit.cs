[System.Serializable]
public partial class playerhit : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform eric;
    public UnityEngine.AudioClip cry;
    public virtual void OnTriggerEnter(UnityEngine.Collider o)
    {
        // Any collider whose name starts with DA ends the run. It plays the cry clip and the
        // source's own clip, zeroes speed, and sets pos and npos to 2 for start.Update.
        if (o.gameObject.transform.name.StartsWith("DA"))
        {
            UnityEngine.Debug.Log("" + o.gameObject.transform.name);
            audio.PlayOneShot(cry);
            accelerometer.speed = 0;
            global::start.pos = 2;
            audio.Play();
            // Death animation plays at half speed.
            eric.transform.animation["death B"].speed = 0.5f;
            eric.transform.animation.Play("death B");
            global::start.npos = 2;
        }
    }
}
