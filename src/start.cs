[System.Serializable]
public partial class start : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static int pos;
    [System.NonSerialized]
    public static int npos;
    public UnityEngine.TextMesh tap;
    [System.NonSerialized]
    public static int speed;
    public UnityEngine.TextMesh score;
    public UnityEngine.TextMesh highscore;
    public UnityEngine.TextMesh coin;
    public UnityEngine.TextMesh thisscore;
    public UnityEngine.TextMesh thiscoin;
    public UnityEngine.TextMesh totalcoin;
    public UnityEngine.Transform rate;
    public UnityEngine.Transform like;
    public UnityEngine.Transform gohome;
    public UnityEngine.Transform t1;
    public float hs;
    public UnityEngine.Transform eric;
    public UnityEngine.Transform ericouter;
    public UnityEngine.Transform cam;
    public UnityEngine.Transform off;
    public UnityEngine.Transform pause;
    public UnityEngine.Transform thisstuff;
    /// <summary>
    /// Last 200-unit band that raised speed.
    /// </summary>
    public int c;
    [System.NonSerialized]
    public static int cno;
    public int n;
    [System.NonSerialized]
    public static bool running;
    [System.NonSerialized]
    public static bool glass;
    [System.NonSerialized]
    public static bool glassed;
    [System.NonSerialized]
    public static bool climbing = false;
    [System.NonSerialized]
    public static bool roofrun = false;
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

    /// <summary>
    /// Starts in the menu state. npos 0 makes the first Update run the reset block.
    /// </summary>
    public virtual void Start()
    {
        npos = 0;
        pos = 0;
        StartCoroutine(hide(0));
        running = false;
    }

    /// <summary>
    /// Hides rate and like 0.2 seconds after the run starts.
    /// </summary>
    public virtual System.Collections.IEnumerator hiderate()
    {
        yield return new UnityEngine.WaitForSeconds(0.2f);
        rate.active = false;
        like.active = false;
    }

    /// <summary>
    /// After time seconds, if still in the menu, shows the menu texts, with the high score from Ghs
    /// and the coin total from tc.
    /// </summary>
    public virtual System.Collections.IEnumerator hide(int time)
    {
        yield return new UnityEngine.WaitForSeconds(time);
        if (pos == 0)
        {
            UnityEngine.Debug.Log("" + time);
            tap.active = true;
            highscore.active = true;
            totalcoin.active = true;
            rate.active = true;
            like.active = true;
            highscore.text = "" + UnityEngine.PlayerPrefs.GetInt("Ghs", 0);
            totalcoin.text = "Coin : " + UnityEngine.PlayerPrefs.GetInt("tc", 0);
            tap.text = "Tap To Play";
        }
    }

    public virtual void Update()
    {
        // Menu reset. It runs once because npos becomes 20, which also arms the tap check below.
        if (pos == 0 && npos == 0)
        {
            cno = 0;
            cam.transform.localRotation = UnityEngine.Quaternion.Euler(8, 180, 0);
            cam.transform.animation.Play("reset");
            StartCoroutine(hide(0));
            UnityEngine.Debug.Log("reset");
            gohome.active = false;
            rate.active = true;
            like.active = true;
            pause.active = false;
            UnityEngine.Time.timeScale = 1;
            eric.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
            ericouter.transform.localPosition = new UnityEngine.Vector3(0, -1.5f, 0);
            off.active = true;
            c = 0;
            npos = 20;
            eric.transform.animation.Stop();
            eric.transform.animation.CrossFade("standup");
            eric.transform.animation.CrossFadeQueued("idle");
            transform.position = new UnityEngine.Vector3(6.5f, 0, 14);
            // Restores the obstacle spacing statics for the next run.
            obstacle.ogap = 25;
            obstacle.ocargap = 30;
            glass = false;
            glassed = false;
            climbing = false;
            thisstuff.active = false;
            score.active = false;
            speed = 10;
        }
        // A touch that ends while npos is 20 starts the run.
        if (UnityEngine.Input.touchCount > 0 && npos == 20)
        {
            UnityEngine.Touch t = UnityEngine.Input.touches[0];
            if (t.phase == UnityEngine.TouchPhase.Ended)
            {
                npos = 1;
                pos = 1;
            }
        }
        if (pos == 1)
        {
            // One-time race setup; setting npos to 3 keeps it from repeating.
            if (npos == 1)
            {
                off.active = false;
                cam.transform.animation.Stop();
                cam.animation.Play("startup");
                eric.transform.animation.CrossFade("run B");
                gohome.active = false;
                glass = false;
                running = true;
                tap.active = false;
                totalcoin.active = false;
                highscore.active = false;
                StartCoroutine(hiderate());
                t1.active = true;
                score.active = true;
                thisstuff.active = false;
                npos = 3;
                pause.active = true;
            }
            // Integer 200-unit band: at z 650, n is 3. Speed rises by 1 each time a new band is
            // reached, until it hits 20.
            n = (int)(transform.position.z / 200);
            if (n > c && speed < 20)
            {
                c = n;
                speed++;
            }
            // When not running but glass is set, the object rises at 1 unit per second instead.
            if (running)
                transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
            else
            {
                if (glass)
                    transform.Translate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * 1);
            }
            score.text = "score : " + (int)transform.position.z;
            coin.text = "coin : " + cno;
            // The score is z truncated to an integer.
            hs = (int)transform.position.z;
        }
        // Saves once at the end of a run. Ghs is raised only if hs beats it, and tc adds this
        // run's coins; npos 11 blocks a second save.
        if (pos == 2 && npos == 2)
        {
            thisstuff.active = true;
            gohome.active = true;
            score.active = false;
            if (UnityEngine.PlayerPrefs.GetInt("Ghs", 0) < hs)
                UnityEngine.PlayerPrefs.SetInt("Ghs", (int)hs);
            UnityEngine.PlayerPrefs.SetInt("tc", UnityEngine.PlayerPrefs.GetInt("tc", 0) + cno);
            thisscore.text = "Score : " + hs;
            thiscoin.text = "Coins : " + cno;
            running = false;
            pause.active = false;
            t1.active = false;
            npos = 11;
        }
    }
}
