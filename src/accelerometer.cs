[System.Serializable]
public partial class accelerometer : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// ray is not read anywhere in this class.
    /// </summary>
    private UnityEngine.Ray ray;
    public UnityEngine.RaycastHit hit;
    public bool once = false;
    public float yRotation = 0;
    public float xRotation = 0;
    [System.NonSerialized]
    public static int speed;
    public UnityEngine.GameObject player;
    public UnityEngine.GameObject dragon;
    public UnityEngine.Transform dr;
    public bool tap = false;
    public bool ytap = false;
    public bool accelerate = false;
    public int cv;
    public int nv;
    public UnityEngine.Vector2 startPos;
    public virtual void Start()
    {

    }

    /// <summary>
    /// Moves thisTransform in a straight line from startPos to endPos over time seconds, one step
    /// per frame. i grows by deltaTime/time, so with time 0.5 at 60 fps each frame adds about 0.033
    /// and the loop ends after about 30 frames. Vector3.Lerp clamps i, so the last frame lands
    /// exactly on endPos.
    /// </summary>
    public virtual System.Collections.IEnumerator jumpObject(UnityEngine.Transform thisTransform, UnityEngine.Vector3 startPos, UnityEngine.Vector3 endPos, float time)
    {
        float i = 0;
        float rate = 1 / time;
        while (i < 1)
        {
            i += UnityEngine.Time.deltaTime * rate;
            thisTransform.position = UnityEngine.Vector3.Lerp(startPos, endPos, i);

            yield return null;
        }
    }

    public virtual void Update()
    {
        // State 0 is the menu. Flags, speed and rotations are reset every frame there, so the next
        // run starts fresh.
        if (global::start.pos == 0)
        {
            once = true;
            ytap = false;
            tap = false;
            speed = 30;
            playing = 0;
            yRotation = 0;
            xRotation = 0;
            cv = 0;
        }
        if (global::start.pos == 1)
        {
            // A new tap clears once. After the fly animation stops playing, the dragon crossfades
            // back to run a single time.
            if (!once)
            {
                if (!dragon.animation.IsPlaying("fly"))
                {
                    dragon.animation.CrossFade("run", 0.5f);
                    once = true;
                }
            }
            // Without a held touch, speed drops by 1 per frame back toward 30.
            if (!tap && speed > 30)
                speed--;
            if (UnityEngine.Input.touchCount > 0)
            {
                UnityEngine.Touch t = UnityEngine.Input.touches[0];
                // Only touches on the right half count. Screen.width / 2 is integer division, so
                // on a 1080-wide screen x must be above 540.
                if (!(t.position.x <= UnityEngine.Screen.width / 2))
                {
                    if (t.phase == UnityEngine.TouchPhase.Began)
                    {
                        once = false;
                        dragon.animation.CrossFade("fly", 0.5f);
                        dr.animation.Play("parak");
                    }
                    // Each frame the finger is held still adds 3 while speed is below 70, so from
                    // 30 it takes 14 frames to reach 72.
                    if (t.phase == UnityEngine.TouchPhase.Stationary)
                    {
                        tap = true;
                        if (speed < 70)
                            speed = speed + 3;
                    }
                    if (t.phase == UnityEngine.TouchPhase.Ended || t.phase == UnityEngine.TouchPhase.Canceled)
                        tap = false;
                }
            }
            // Tilt is rounded to two decimals and scaled by 25, so an acceleration.x of 0.4 gives
            // xRotation -10.
            xRotation = UnityEngine.Mathf.Round(-UnityEngine.Input.acceleration.x * 100) / 100 * 25;

            // Roll is xRotation / 2.5, so -10 gives a -4 degree bank.
            dragon.transform.rotation = UnityEngine.Quaternion.Euler(dragon.transform.rotation.eulerAngles.x, dragon.transform.rotation.eulerAngles.y, xRotation / 2.5f);
            // Eases the dragon 20% per frame toward x = 1000 - xRotation. With xRotation -10 the
            // target x is 1010.
            dragon.transform.position = UnityEngine.Vector3.Lerp(dragon.transform.position, new UnityEngine.Vector3(1000 + xRotation * -1, dragon.transform.position.y, dragon.transform.position.z), 0.2f);
            // Moves this object forward at speed units per second.
            transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
        }
    }
    [System.NonSerialized]
    public static int playing;
}
