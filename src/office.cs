/*
 * Builds a chain of up to three track pieces, one per frame at most, by tracking where the next
 * piece goes in static state. obpos is the next spawn point and obdir the heading: 1 and -1 are
 * along x, 2 and -2 along z. A random roll chooses the piece. The straight piece sets prev to 1,
 * and every other piece needs prev equal to 1 and clears it, so two non-straight pieces are never
 * adjacent.
 */
using UnityEngine;

[System.Serializable]
public class office : MonoBehaviour {

	/// <summary>
	/// These statics are shared by every office instance; each instance's Start resets obdir, ono
	/// and obpos.
	/// </summary>
	[System.NonSerialized]
	public static Vector3 obpos;
	
	public Quaternion obang;
	[System.NonSerialized]
	public static object obdir;
	
	[System.NonSerialized]
	public static object prev;
	public Vector3 temp;
	public int r;

	
	public Transform o1;
	public Transform o2;
	
	
	public Transform o4;
	
	
	public Transform o5;

	
	
	[System.NonSerialized]
	public static int ono;

	
	// Use this for initialization
	public virtual void Start ()
	{ 
		// Start does not reset prev, so the first piece can only be a non-straight one if prev
		// already equals 1.
		obdir = 2;
		ono = 0;
		obpos = new Vector3(0,0,0);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{ 
		// Range over ints excludes 80, so the four bands of 20 split r evenly.
		r = Random.Range (0,80);
		if (ono<3)
		{ 
			// The clone goes at the position saved before obpos is advanced, so obpos always
			// points to where the following piece starts.
			temp = obpos;
			
			Debug.Log (obdir);
			if (r < 20)
			{ 
				// Marks that the last piece was straight, which unlocks the other three piece
				// types for the next roll.
				prev = 1;
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, -1))
				{ 
					obang = Quaternion.Euler (0,270,0);
					obpos.x = obpos.x -25.2f;
				} 
				else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, 1))
				{ 
					obang = Quaternion.Euler (0,90,0);
					obpos.x = obpos.x +25.2f;
				} 
				else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, -2))
				{ 
					obang = Quaternion.Euler (0,180,0);
					obpos.z = obpos.z -25.2f;
				} 
				else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, 2))
				{ 
					obang = Quaternion.Euler (0,0,0);
					obpos.z = obpos.z +25.2f;
				} 
				Transform clone;
				clone = Instantiate(o1,temp,obang) as Transform;
				clone.active = true;
				ono++;
			} 
			else if (r < 40)
			{ 
				// If the previous piece was not straight, this roll spawns nothing and the next
				// frame rolls again.
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(prev, 1))
				{ 
					prev = 0;
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, -1))
					{ 
						// This branch changes the heading: -1 becomes -2, 1 becomes 2, -2 becomes
						// 1 and 2 becomes -1. For example, facing 2 at (0,0,0), the next piece
						// starts at (-13.05, 0, 2.2) facing -1.
						obang = Quaternion.Euler (0,270,0);
						obpos.x = obpos.x -2.2f;
						obpos.z = obpos.z -13.05f;
						obdir = -2;
					} 
					else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, 1))
					{ 
						obang = Quaternion.Euler (0,90,0);
						obpos.x = obpos.x +2.2f;
						obpos.z = obpos.z +13.05f;
						obdir = 2;
					} 
					else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, -2))
					{ 
						obang = Quaternion.Euler (0,180,0);
						obpos.x = obpos.x +13.05f;
						obpos.z = obpos.z -2.2f;
						obdir = 1;
					} 
					else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, 2))
					{ 
						obang = Quaternion.Euler (0,0,0);
						obpos.x = obpos.x -13.05f;
						obpos.z = obpos.z + 2.2f;
						obdir = -1;
					} 
					Transform clone;
					clone = Instantiate(o2,temp,obang) as Transform;
					clone.active = true;
					ono++;
				} 
			} 
			else if (r < 60)
			{ 
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(prev, 1))
				{ 
					prev = 0;
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, -1))
					{ 
						// This branch turns the other way: -1 becomes 2, 1 becomes -2, -2 becomes
						// -1 and 2 becomes 1. For example, facing 2 at (0,0,0), the next start is
						// (27, 0, 16) facing 1.
						obang = Quaternion.Euler (0,270,0);
						obpos.x = obpos.x -16;
						obpos.z = obpos.z +27;
						obdir = 2;
					} 
					else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, 1))
					{ 
						obang = Quaternion.Euler (0,90,0);
						obpos.x = obpos.x +16;
						obpos.z = obpos.z -27;
						obdir = -2;
					} 
					else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, -2))
					{ 
						obang = Quaternion.Euler (0,180,0);
						obpos.x = obpos.x -27;
						obpos.z = obpos.z -16;
						obdir = -1;
					} 
					else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, 2))
					{ 
						obang = Quaternion.Euler (0,0,0);
						obpos.x = obpos.x + 27;
						obpos.z = obpos.z + 16;
						obdir = 1;
					} 
					Transform clone;
					clone = Instantiate(o4,temp,obang) as Transform;
					clone.active = true;
					ono++;
				} 
			} 
			else if (r < 80)
			{ 
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(prev, 1))
				{ 
					prev = 0;
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, -1))
					{ 
						// This piece keeps the heading and moves obpos only 2.4 units.
						obang = Quaternion.Euler (0,270,0);
						obpos.x = obpos.x -2.4f;
					} 
					else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, 1))
					{ 
						obang = Quaternion.Euler (0,90,0);
						obpos.x = obpos.x +2.4f;
					} 
					else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, -2))
					{ 
						obang = Quaternion.Euler (0,180,0);
						obpos.z = obpos.z -2.4f;
					} 
					else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obdir, 2))
					{ 
						obang = Quaternion.Euler (0,0,0);
						obpos.z = obpos.z + 2.4f;
					} 
					Transform clone;
					clone = Instantiate(o5,temp,obang) as Transform;
					clone.active = true;
					
					// Setting the count past the limit of 3 stops any further spawning until Start
					// runs again.
					ono = 20;
				} 
			}
		} 
	}

	public virtual void Main ()
	{ 
	}
}
