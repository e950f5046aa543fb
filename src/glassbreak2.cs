/*
 * When the object named Bip01 Pelvis enters this trigger, it plays the impact and shatter clips,
 * hides inner, sets time scale back to 1, zooms the camera, rolls eric into a run and spawns
 * broken glass. Over the next two seconds it sets start.running, shows background and clears
 * start.glass.
 */
using UnityEngine;
using System.Collections;

public class glassbreak2 : MonoBehaviour {
	public AudioClip shatter;
	public Transform brokenglass;
	public Transform player;
	public Transform eric;
	public Camera cam;
	public AudioClip impact;
	public Transform background;
	public Transform score;
	public GameObject inner;
	
	/// <summary>
	/// Lerps thisTransform from startPos to endPos over time seconds, one step per frame; Lerp
	/// clamps i above 1, so the last frame lands exactly on endPos.
	/// </summary>
	public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
	float i= 0.0f;
	float rate= 1.0f/time;
	
	while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
		Debug.Log("moving");
			yield return null;
	}
	}
	
	IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.name == "Bip01 Pelvis") {
			score.active=true;
			start.glassed=false;
		audio.PlayOneShot(impact);
		audio.volume=1;
		audio.PlayOneShot(shatter);
			Debug.Log ("breaking");
		inner.renderer.enabled=false;
		Time.timeScale=1;
		
			cam.animation.Play("zoomin");
			start.running=true;
			eric.animation["roll"].speed=0.5f;
			eric.animation.Play("roll");
		eric.animation.CrossFadeQueued("run B",0.2f);
			Transform glass=(Transform)Instantiate(brokenglass, new Vector3(player.position.x, player.position.y, player.position.z+2), Quaternion.Euler(270, 0, 0));
			glass.active=true;
			
		yield return new WaitForSeconds(1);
		start.running=true;
		
		yield return new WaitForSeconds(1);
		background.active=true;
		start.glass=false;
		}
	}
}
