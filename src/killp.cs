/*
 * Each frame, once start.pos is 0 or the player is over 5 units past it in z, destroys this object
 * and decrements obstacles.pno if its z is at least 0.
 */
using UnityEngine;

public class killp : MonoBehaviour {


	public Transform player;

	public  void  Start (){
	
	}
	
	public  void  Update () {
		if (start.pos!=0)
			if((transform.position.z+5)>=player.transform.position.z)
			return;
		if (transform.position.z>=0)
		{obstacles.pno-=1;

		Destroy(this.gameObject);	
		}
	}
}
