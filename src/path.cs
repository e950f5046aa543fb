[System.Serializable]
public partial class path : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform stone;
    [System.NonSerialized]
    public static int no;
    /// <summary>
    /// Lane of the last stone, which decides the next one: 0 is the middle (x 250), negative is
    /// left (x 247), positive is right (x 253).
    /// </summary>
    public int p;
    public float gap;
    /// <summary>
    /// Added to gap after each stone. gap is the z of the next stone, so stones land at z 15, 30,
    /// 45, 60 and 75.
    /// </summary>
    public float ogap;
    public float bgap;
    public virtual void Start()
    {
        gap = 15;
        bgap = 8.5f;
        ogap = 15;
    }
    public virtual void Update()
    {
        if (global::start.pos == 0)
        {
            no = 0;
            gap = 15;
        }
        // Places one stone per frame until five are placed, each lane chosen from the previous
        // one.
        if (global::start.pos == 1 && no < 5)
        {
            if (p == 0)
            {
                // Range with ints excludes the upper bound, so p is -3..3: 3 in 7 go left, 3 in 7
                // go right, and 1 in 7 stays in the middle.
                p = UnityEngine.Random.Range(-3, 3 + 1);
                if (p == 0)
                {
                    UnityEngine.Object.Instantiate(stone, new UnityEngine.Vector3(250, 0, gap), UnityEngine.Quaternion.Euler(0, 0, 0));
                }
                else
                {
                    if (p < 0)
                    {
                        UnityEngine.Object.Instantiate(stone, new UnityEngine.Vector3(247, 0, gap), UnityEngine.Quaternion.Euler(0, 0, 0));
                    }
                    else
                    {
                        if (p > 0)
                        {
                            UnityEngine.Object.Instantiate(stone, new UnityEngine.Vector3(253, 0, gap), UnityEngine.Quaternion.Euler(0, 0, 0));
                        }
                    }
                }
            }
            else
            {
                if (p < 0)
                {
                    // From the left, p is -1..2. Only -1 (1 in 4) keeps the stone left; any other
                    // value returns it to the middle with p reset to 0.
                    p = UnityEngine.Random.Range(-1, 2 + 1);
                    if (p == -1)
                    {
                        UnityEngine.Object.Instantiate(stone, new UnityEngine.Vector3(247, 0, gap), UnityEngine.Quaternion.Euler(0, 0, 0));
                    }
                    else
                    {
                        p = 0;
                        UnityEngine.Object.Instantiate(stone, new UnityEngine.Vector3(250, 0, gap), UnityEngine.Quaternion.Euler(0, 0, 0));
                    }
                }
                else
                {
                    if (p > 0)
                    {
                        // From the right, p is 0..3. A 0 (1 in 4) keeps the stone right with p set
                        // back to 1; any other value returns it to the middle.
                        p = UnityEngine.Random.Range(0, 3 + 1);
                        if (p == 0)
                        {
                            p = 1;
                            UnityEngine.Object.Instantiate(stone, new UnityEngine.Vector3(253, 0, gap), UnityEngine.Quaternion.Euler(0, 0, 0));
                        }
                        else
                        {
                            p = 0;
                            UnityEngine.Object.Instantiate(stone, new UnityEngine.Vector3(250, 0, gap), UnityEngine.Quaternion.Euler(0, 0, 0));
                        }
                    }
                }
            }
            no++;
            gap += ogap;
        }
    }
}
