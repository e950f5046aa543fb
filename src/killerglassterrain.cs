/*
 * On entry by Bip01 Pelvis, decrements mult.tn and destroys plane; when the parent is a clone,
 * destroys plane as soon as start.pos is 0.
 */
using UnityEngine;

public class killerglassterrain : MonoBehaviour {


	public Transform plane;
	public  string myname;
	public  void  Start (){

	myname=transform.parent.name;
	}

	
	public void    OnTriggerEnter (Collider  o){
		if (o.transform.name=="Bip01 Pelvis")
		{ mult.tn-=1; 	
			Destroy(plane.gameObject);
		}
	}
	public  void  Update () {
		
			if (start.pos==0 && myname.EndsWith("(Clone)"))
			{Destroy(plane.gameObject);
		 
		 }
		
	}
}
