/*
 * Sets the shared start.glass flag whenever an object named Bip01 Pelvis enters this trigger.
 */
using UnityEngine;

public class glassentrance : MonoBehaviour {

	public  void  Start (){
	
	}
	
 public void    OnTriggerEnter ( Collider   other  ){
		if (other.name=="Bip01 Pelvis")
	{  Debug.Log("glass=true");
		start.glass=true;
	}
}
}
