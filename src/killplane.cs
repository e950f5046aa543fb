/*
 * Destroys this object and decrements mult.tn when Bip01 Pelvis enters it, and destroys cloned
 * copies once start.pos is 0.
 */
using UnityEngine;

public class killplane : MonoBehaviour {


	public  void  Start () {
	
	}
	
	
	public void    OnTriggerEnter ( Collider    o   ){
		if (o.transform.name=="Bip01 Pelvis")
		{ mult.tn-=1; 	
			Destroy(this.gameObject);
		}
	}
	public  void  Update () {
		
		if (start.pos==0 && this.name.EndsWith("(Clone)"))
	{Destroy(this.gameObject);
	 
	 }
		
	}
}
