/*
 * Waits two seconds after the scene starts, then loads the scene named splash.
 */
using UnityEngine;
using System.Collections;

public class logo : MonoBehaviour {

	  IEnumerator  Start () {
	yield return new WaitForSeconds (2);
Application.LoadLevel("splash");
	}

}
