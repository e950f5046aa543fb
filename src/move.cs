/*
 * Once flying has begun, moves this object forward along its local z each frame. A single new
 * touch sets the static playing flag and plays dragon's fly animation. After that, a held touch
 * raises speed by 3 per frame, and releasing lets it fall by 1 per frame back to 30.
 */
using UnityEngine;

public class move : MonoBehaviour {

	public int speed;
	public GameObject dragon;
	public static int playing;
	
	/// <summary>
	/// Unity calls Start once, so each scene begins at speed 30 and not yet flying.
	/// </summary>
	public  void  Start (){
	
		 speed=30;
		 playing=0;
	}
	public bool accelerate;
	public  void  Update () {
	if (! accelerate && speed>30)	
			speed-=1;
		if (Input.touchCount==1)
		if (Input.GetTouch(0).phase==TouchPhase.Began)
		{
			
			playing=1;
			dragon.transform.animation.Play("fly");
		}
		
		if(playing==1)
		{
			if (Input.touchCount>0)
					
		{
		Touch touch= Input.touches[0];
		
		switch(touch.phase) {
			case TouchPhase.Began:
			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				accelerate=true;
				// From 30 in steps of 3, the last increase goes from 198 to 201, so 201 is the top
				// speed.
				if (speed<200)
				speed+=3;
				break;
			case TouchPhase.Canceled:
			case TouchPhase.Ended:
			
				accelerate=false;
				break;
				
		
		}
		
		}
			
			
		
				transform.Translate(Vector3.forward * Time.deltaTime*speed);
		
		}
	}
}
