using UnityEngine;

public class gesturedetection : MonoBehaviour {

	/// <summary>
	/// The side of the last horizontal swipe: 1 right, -1 left. obstacle spawns on that side.
	/// </summary>
	public static int p;
	public Vector2 startPos;

	public  void  Update () {
		if (Input.touchCount > 0)
		{
			Touch t = Input.touches[0];
			if (t.phase == TouchPhase.Began)
				startPos = t.position;
			// A finger lifted further right or left than it went down is a swipe that way.
			if (t.phase == TouchPhase.Ended && t.position.x > startPos.x)
				p = 1;
			if (t.phase == TouchPhase.Ended && t.position.x < startPos.x)
				p = -1;
		}
	}
}
