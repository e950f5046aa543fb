[System.Serializable]
public partial class splashkill : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        // Only objects placed at x above 0 are destroyed, 2 seconds after starting.
        if (!(transform.position.x <= 0))
            UnityEngine.Object.Destroy(gameObject, 2);
    }

    public virtual void Update()
    {
    }
}
