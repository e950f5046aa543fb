/*
 * Spawns obstacle clones in rows further along z while the static start.pos is 1, and resets row
 * depth and count when it is 0; jumpObject is a separate coroutine that slides a transform between
 * two points.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class obstacles : MonoBehaviour {

	public Transform o1;
	public Transform o2;
	public Transform o3;
	public Transform o4;
	public Transform o5;
	public Transform o6;
	public Transform o7;
	public Transform o8;
	public Transform o9;
	public Transform o10;
	public int c;
	public int n;
	
	
	public int ogap;
	
	
	public int gap;

	
	public int rp;
	[System.NonSerialized]
	public static int pno;	
	
	/// <summary>
	/// i grows by deltaTime/time each frame, so the move lasts about time seconds; Lerp clamps i
	/// above 1, so the transform ends at endPos.
	/// </summary>
	public virtual IEnumerator  jumpObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	public virtual void Start ()
	{ 
		// Overrides any inspector value, so rows are 18 units apart.
		ogap = 18;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{ 
		if (start.pos == 0)
		{ 
			gap = 10;
			pno = 0;
		} 
		if (start.pos == 1 && pno < 12)
		{ 
			// j is -2, 0, 2, so each frame adds 3 to pno; from a reset the limit of 12 allows four
			// rows, at z 10, 28, 46 and 64.
			for (int j = -2; j < 3; j = j + 2)
			{ 
				rp = Random.Range (0,40);
				rp = 70;
				if (rp < 20)
				{ 
					Transform clone;
					clone = Instantiate(o1,new Vector3(6.4f,0,gap),Quaternion.Euler (0,0,0)) as Transform;
					clone.active = true;
				}
				else if (rp < 40)
				{ 
					Transform clone;
					clone = Instantiate(o2,new Vector3(6.4f,0,gap),Quaternion.Euler (0,0,0)) as Transform;
					clone.active = true;
				}
				else if (rp < 60)
				{ 
					Transform clone;
					clone = Instantiate(o3,new Vector3(6 + j,0,gap),Quaternion.Euler (0,0,0)) as Transform;
					clone.active = true;
				}
				else if (rp < 80)
				{ 
					Transform clone;
					clone = Instantiate(o4,new Vector3(6 + j,0,gap),Quaternion.Euler (0,0,0)) as Transform;
					clone.active = true;
				}
				pno++;
			} 
			gap = gap + ogap;
		} 
	}

	public virtual void Main ()
	{ 
	}
}
