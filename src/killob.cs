/*
 * Destroys cloned copies of this object in three cases: start.pos is 0, the player is more than 8
 * units past it in z, or start.glass is set while start.running is not.
 */
using UnityEngine;

public class killob : MonoBehaviour {


	public Transform player;
	public string myname;
	public  void  Start () {
		
		myname=this.name;
	}
	
	public  void  Update () {
		
	if (start.pos==0 ||(transform.position.z+8)<player.transform.position.z)
			if(myname.EndsWith("(Clone)"))
		{
			Destroy(this.gameObject); Debug.Log("DELETE  "+this.name);
		}
		if (start.glass &&! start.running && myname.EndsWith("(Clone)"))
			Destroy(this.gameObject);
	}
}
