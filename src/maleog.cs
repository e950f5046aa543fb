/*
 * Walks this enemy forward at 2 units per second while start.pos is 1. If Bip01 Pelvis enters
 * during eric's attack 4, the enemy plays maleGetHit with the ob and cry clips while man plays og.
 * Otherwise it strikes with maleMelee02 at double speed, stops accelerometer.speed, sets start.pos
 * and start.npos to 2, and eric plays death at half speed.
 */
using UnityEngine;
using System.Collections;

public class maleog : MonoBehaviour {

	
	public Transform eric;
	public Transform man;
	public AudioClip ob;
	public AudioClip pl;
	public AudioClip cry;
	
	IEnumerator OnTriggerEnter (Collider   o  )  {
		if (o.gameObject.transform.name.StartsWith("Bip01 Pelvis"))
			 if (eric.transform.animation.IsPlaying("attack 4"))
		{
			transform.collider.enabled=false;
			// The hit clip plays at double speed.
			transform.animation["maleGetHit"].speed=2;
			transform.animation.Play("maleGetHit");
			
			audio.PlayOneShot(ob);
				audio.PlayOneShot(cry);
				man.transform.animation.Play("og");
		}
		else{
			accelerometer.speed=0;

			transform.collider.enabled=false;
			start.pos=2;
			
			transform.animation["maleMelee02"].speed=2;
		transform.animation.Play("maleMelee02");
		// PlayQueued starts maleIdle only after maleMelee02 finishes.
		transform.animation.PlayQueued("maleIdle");
			
			eric.transform.animation["death"].speed=0.5f;
		eric.transform.animation.Play("death");
			
			
		start.npos=2;
			start.npos=2;
			audio.PlayOneShot(pl);
			// The one-second wait lets the pl one-shot play first; then audio.Play starts the
			// source's assigned clip.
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
