/*
 * Destroys a cloned copy of this object when an object named Bip01 Pelvis enters its trigger.
 */
using UnityEngine;

public class killshatter : MonoBehaviour {


	public Transform player;

	public  void  Start () {
		
	}
	

	public  void OnTriggerEnter (  Collider  other){
	if (other.transform.name=="Bip01 Pelvis" && this.name.EndsWith("(Clone)"))
		Destroy(this.gameObject);
}
}
