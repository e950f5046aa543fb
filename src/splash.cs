[System.Serializable]
public partial class splash : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        // Sizes the GUI texture to full screen height and to a width of height*1000/1024, so a
        // height of 768 gives a width of 750, then loads the backup level.
        int height = UnityEngine.Screen.height;
        UnityEngine.Rect rect = gameObject.guiTexture.pixelInset;
        rect.height = height;
        gameObject.guiTexture.pixelInset = rect;

        int width = UnityEngine.Screen.height * 1000 / 1024;
        UnityEngine.Rect rect2 = gameObject.guiTexture.pixelInset;
        rect2.width = width;
        gameObject.guiTexture.pixelInset = rect2;

        UnityEngine.Application.LoadLevel("backup");
    }
}
