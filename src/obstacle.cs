/*
 * While start.pos is 1 and start.glass is off, spawns random obstacles ahead of this object as its
 * z grows. Side spawns happen in a window just past each multiple of ogap, at x 8 when
 * gesturedetection.p is 1 and x 5 when it is -1. Middle spawns at x 6.5 happen past each multiple
 * of ocargap once z exceeds 30. Each spawn rolls a random number that picks one of o1 to o17 in
 * bands, each with its own height and rotation. The osidefirst and omiddlefirst latches limit each
 * lane to one spawn per window.
 */
using UnityEngine;
using System.Collections;

public class obstacle : MonoBehaviour {

	/// <summary>
	/// Prefabs for the spawn tables; the random roll picks them in bands of ten values, each with
	/// its own height and rotation.
	/// </summary>
	public Transform o1;
	public Transform o2;
	
	public Transform o3;
	public Transform o4;
	public Transform o5;
	public Transform o6;
	public Transform o7;
	public Transform o8;
	public Transform o9;
	public Transform o10;
	public Transform o11;
	public Transform o12;
	public Transform o13;
	public Transform o14;
	public Transform o15;
	public Transform o16;
	public Transform o17;
	
	
	/// <summary>
	/// Static side spacing, set to 25 in Start; the side spawn window repeats every ogap units of
	/// z.
	/// </summary>
	public static int ogap;
	/// <summary>
	/// How far ahead of intpos a side obstacle appears, 25 after Start.
	/// </summary>
	public int gap;
	
	
	/// <summary>
	/// Static middle spacing, set to 30 in Start; the middle spawn window repeats every ocargap
	/// units of z.
	/// </summary>
	public static int ocargap;
	/// <summary>
	/// How far ahead of intpos a middle obstacle appears, 30 after Start.
	/// </summary>
	public int cargap;
	
	/// <summary>
	/// Latest random roll, shared by the side and middle tables.
	/// </summary>
	public int rp;
	/// <summary>
	/// rr, mr and lr keep the latest spawn at x 8, 6.5 and 5.
	/// </summary>
	public Transform rr;
	public Transform mr;
	public Transform  lr;
	/// <summary>
	/// Allows one side spawn per window: set when spawning, cleared once intpos % ogap exceeds 6.
	/// </summary>
	public bool osidefirst;
	/// <summary>
	/// Same latch for the middle lane, cleared once intpos % ocargap exceeds 10.
	/// </summary>
	public bool omiddlefirst;
	/// <summary>
	/// Integer z of this object, used for the modulo windows and as the base for spawn positions.
	/// </summary>
	public int intpos;
	

	  /// <summary>
	  /// Lerps thisTransform from startPos to endPos over time seconds, one step per frame; Lerp
	  /// clamps i past 1, so the last step lands on endPos.
	  /// </summary>
	  public IEnumerator  jumpObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time){
	float i= 0.0f;
	float rate= 1.0f/time;
	

	
	while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
			}
	}
	
	public  void  Start () {
		
		// ogap and ocargap are static, so each instance's Start resets them for all instances.
		ogap=25;
		gap=25;
		ocargap=30;
		cargap=30;
	}
	
	public  void  Update () {
	
		
			// Nothing spawns before start.pos is 1 or while start.glass is set.
			if (start.pos==1 && !start.glass){
		
	
	// Z is reduced to an integer so the modulo tests below work on whole units.
	intpos=UnityScript.Lang.UnityBuiltins.parseInt(transform.position.z);
	
	// Example with ogap 25: a spawn at intpos 51 (51 % 25 = 1) sets the latch. It clears at intpos
	// 57 (remainder 7), and the next spawn can come at intpos 75.
	if (intpos%ogap>6 && osidefirst)
		osidefirst=false;
	// Side spawns need gesturedetection.p to be 1 or -1; any other value skips them and leaves the
	// latch as it was.
	if (gesturedetection.p==1 || gesturedetection.p==-1)
	if (intpos%ogap>=0 && intpos%ogap<=5 && intpos!=0 && !osidefirst)
	{
		{
		// The latch is set before the spawn, so later frames in the same window, up to remainder
		// 5, spawn nothing more.
		osidefirst=true;
				if (gesturedetection.p==1)
		{
			// Random.Range with ints excludes 170 and gives 0 to 169, so each of the seventeen
			// bands is ten values wide and each prefab has a 1 in 17 chance.
			rp=Random.Range(0,170);
			// Each band places its prefab at x 8, gap ahead of intpos. For example, rp 45 falls in
			// 40 to 49 and spawns o5 at (8, -1.52, intpos+25), turned 180 degrees about y.
			if (rp<10)
			rr=(Transform)Instantiate(o1,new Vector3(8,-1.12f,(intpos+gap)), Quaternion.Euler(0,0,0) );
			else if (rp<20)
			rr=(Transform)Instantiate(o2,new Vector3(8,-1.4f,(intpos+gap)), Quaternion.Euler(0,0,0) );
			else if (rp<30)
			rr=(Transform)Instantiate(o3,new Vector3(8,-1.6f,(intpos+gap)), Quaternion.Euler(270,180,0) );
			else if (rp<40)
			rr=(Transform)Instantiate(o4,new Vector3(8,-1.52f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<50)
			rr=(Transform)Instantiate(o5,new Vector3(8,-1.52f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<60)
			rr=(Transform)Instantiate(o6,new Vector3(8,-1.52f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<70)
			rr=(Transform)Instantiate(o7,new Vector3(8,-1.52f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<80)
			rr=(Transform)Instantiate(o8,new Vector3(8,-1.52f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<90)
			rr=(Transform)Instantiate(o9,new Vector3(8,-1.57f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<100)
			rr=(Transform)Instantiate(o10,new Vector3(8,-1.5f,(intpos+gap)), Quaternion.Euler(270,180,0) );
			else if (rp<110)
			rr=(Transform)Instantiate(o11,new Vector3(8,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );
			else if (rp<120)
			rr=(Transform)Instantiate(o12,new Vector3(8,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );
			else if (rp<130)
			rr=(Transform)Instantiate(o13,new Vector3(8,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );
			else if (rp<140)
			rr=(Transform)Instantiate(o14,new Vector3(8,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );	
			else if (rp<150)
			rr=(Transform)Instantiate(o15,new Vector3(8,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );
			else if (rp<160)
			rr=(Transform)Instantiate(o16,new Vector3(8,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );	
			else if (rp<170)
			rr=(Transform)Instantiate(o17,new Vector3(8,-1.5f,(intpos+gap)), Quaternion.Euler(0,0,0) );						
					}
				else if (gesturedetection.p==-1)
		{
			// Same seventeen equal bands as the p of 1 table, placed at x 5 instead of x 8.
			rp=Random.Range(0,170);
			if (rp<10)
			lr=(Transform)Instantiate(o1,new Vector3(5,-1.12f,(intpos+gap)), Quaternion.Euler(0,0,0) );
			else if (rp<20)
			lr=(Transform)Instantiate(o2,new Vector3(5,-1.4f,(intpos+gap)), Quaternion.Euler(0,0,0) );
			else if (rp<30)
			lr=(Transform)Instantiate(o3,new Vector3(5,-1.6f,(intpos+gap)), Quaternion.Euler(270,180,0) );
			else if (rp<40)
			lr=(Transform)Instantiate(o4,new Vector3(5,-1.52f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<50)
			lr=(Transform)Instantiate(o5,new Vector3(5,-1.52f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<60)
			lr=(Transform)Instantiate(o6,new Vector3(5,-1.52f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<70)
			lr=(Transform)Instantiate(o7,new Vector3(5,-1.52f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<80)
			lr=(Transform)Instantiate(o8,new Vector3(5,-1.52f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<90)
			lr=(Transform)Instantiate(o9,new Vector3(5,-1.57f,(intpos+gap)), Quaternion.Euler(0,180,0) );
			else if (rp<100)
			lr=(Transform)Instantiate(o10,new Vector3(5,-1.5f,(intpos+gap)), Quaternion.Euler(270,180,0) );
			else if (rp<110)
			lr=(Transform)Instantiate(o11,new Vector3(5,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );	
			else if (rp<120)
			lr=(Transform)Instantiate(o12,new Vector3(5,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );
			else if (rp<130)
			lr=(Transform)Instantiate(o13,new Vector3(5,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );
			else if (rp<140)
			lr=(Transform)Instantiate(o14,new Vector3(5,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );
			else if (rp<150)
			lr=(Transform)Instantiate(o15,new Vector3(5,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );
			else if (rp<160)
			lr=(Transform)Instantiate(o16,new Vector3(5,-1.5f,(intpos+gap)), Quaternion.Euler(270,0,0) );	
			else if (rp<170)
			lr=(Transform)Instantiate(o17,new Vector3(5,-1.5f,(intpos+gap)), Quaternion.Euler(0,0,0) );		
					}
		}
	}

	
	
	// The middle latch clears only past remainder 10, so with ocargap 30 a spawn at intpos 31
	// cannot repeat before intpos 60.
	if (intpos%ocargap>10 && omiddlefirst)
		omiddlefirst=false;
	
	// The middle lane does not depend on gesture and waits until intpos passes 30. Its first
	// window is intpos 31 to 35, which spawns at z 61 to 65.
	if (intpos%ocargap>=0 && intpos%ocargap<=5 && intpos!=0 && intpos>30 && !omiddlefirst)
	{
		
		
		omiddlefirst=true;
			// Range(0,180) gives 180 values; o4 covers 30 to 49, twenty values, so it comes up 1
			// time in 9 while each other prefab comes up 1 in 18.
			rp=Random.Range(0,180);
			if (rp<10)
			mr=(Transform)Instantiate(o1,new Vector3(6.5f,-1.12f,(intpos+cargap)), Quaternion.Euler(0,0,0) );
			else if (rp<20)
			mr=(Transform)Instantiate(o2,new Vector3(6.5f,-1.4f,(intpos+cargap)), Quaternion.Euler(0,0,0) );
			else if (rp<30)
			mr=(Transform)Instantiate(o3,new Vector3(6.5f,-1.6f,(intpos+cargap)), Quaternion.Euler(270,180,0) );
			else if (rp<50)
			mr=(Transform)Instantiate(o4,new Vector3(6.5f,-1.52f,(intpos+cargap)), Quaternion.Euler(0,180,0) );
			else if (rp<60)
			mr=(Transform)Instantiate(o5,new Vector3(6.5f,-1.52f,(intpos+cargap)), Quaternion.Euler(0,180,0) );
			else if (rp<70)
			mr=(Transform)Instantiate(o6,new Vector3(6.5f,-1.52f,(intpos+cargap)), Quaternion.Euler(0,180,0) );
			else if (rp<80)
			mr=(Transform)Instantiate(o7,new Vector3(6.5f,-1.52f,(intpos+cargap)), Quaternion.Euler(0,180,0) );
			else if (rp<90)
			mr=(Transform)Instantiate(o8,new Vector3(6.5f,-1.52f,(intpos+cargap)), Quaternion.Euler(0,180,0) );
			else if (rp<100)
			mr=(Transform)Instantiate(o9,new Vector3(6.5f,-1.57f,(intpos+cargap)), Quaternion.Euler(0,180,0) );
			else if (rp<110)
			mr=(Transform)Instantiate(o10,new Vector3(6.5f,-1.5f,(intpos+cargap)), Quaternion.Euler(270,180,0) );
			else if (rp<120)
			mr=(Transform)Instantiate(o11,new Vector3(6.5f,-1.5f,(intpos+cargap)), Quaternion.Euler(270,0,0) );
			else if (rp<130)
			mr=(Transform)Instantiate(o12,new Vector3(6.5f,-1.5f,(intpos+cargap)), Quaternion.Euler(270,0,0) );
			else if (rp<140)
			mr=(Transform)Instantiate(o13,new Vector3(6.5f,-1.5f,(intpos+cargap)), Quaternion.Euler(270,0,0) );		
			else if (rp<150)
			mr=(Transform)Instantiate(o14,new Vector3(6.5f,-1.5f,(intpos+cargap)), Quaternion.Euler(270,0,0) );
			else if (rp<160)
			mr=(Transform)Instantiate(o15,new Vector3(6.5f,-1.5f,(intpos+cargap)), Quaternion.Euler(270,0,0) );
			else if (rp<170)
			mr=(Transform)Instantiate(o16,new Vector3(6.5f,-1.5f,(intpos+cargap)), Quaternion.Euler(270,0,0) );
			else if (rp<180)
			mr=(Transform)Instantiate(o17,new Vector3(6.5f,-1.5f,(intpos+cargap)), Quaternion.Euler(0,0,0) );
	}
	}
	
	}
}
