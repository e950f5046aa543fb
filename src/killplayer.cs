/*
 * Walks this enemy forward at 2 units per second while start.pos is 1. If Bip01 Pelvis enters
 * while eric plays attack 4, the enemy plays security and man dies. Otherwise the player is
 * killed: speed drops to 0, start.pos and start.npos become 2, man kicks then idles, and eric dies
 * at half speed.
 */
using UnityEngine;
using System.Collections;

public class killplayer : MonoBehaviour {


	
	public Transform eric;
	public Transform man;
	public AudioClip ob;
	public AudioClip pl;


	
	IEnumerator OnTriggerEnter (Collider   o  )  {
		// The else pairs with the attack test, so objects not named Bip01 Pelvis trigger nothing.
		if (o.gameObject.transform.name.StartsWith("Bip01 Pelvis"))
			 if (eric.transform.animation.IsPlaying("attack 4"))
		{
			// Both branches disable the collider first, so later contacts with this enemy do
			// nothing.
			transform.collider.enabled=false;
			transform.animation.Play("security");
			audio.PlayOneShot(ob);
			man.transform.animation.Play("die");
		}
		else{
			accelerometer.speed=0;
			start.pos=2;
			
			transform.collider.enabled=false;
			man.transform.animation.CrossFade("kick");
			man.transform.animation.CrossFadeQueued("idle");
			
			eric.transform.animation["death"].speed=0.5f;
		eric.transform.animation.Play("death");
			
			start.npos=2;
			audio.PlayOneShot(pl);
			yield return new WaitForSeconds (1);
			audio.Play();
		}
	}
	   
	public  void  Start () {
	

	}
	
	public  void  Update () {
		if (start.pos==1)
			transform.Translate(Vector3.forward * Time.deltaTime*2);
	}
}
