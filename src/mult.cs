using UnityEngine;

public class mult : MonoBehaviour {

	/// <summary>
	/// Counted down by killplane and killerglassterrain each time the runner touches one.
	/// </summary>
	public static int tn;
}
