/*
 * Fetches this object's Animator at start and gives layer 1 full weight when there are at least
 * two layers. It then sets Speed to 1 and Run to true.
 */
using UnityEngine;

public class myanim : MonoBehaviour {

	
	public Animator animator;    
	
	public  void  Start (){
	animator = (Animator) GetComponent(typeof(Animator));

	if (animator.layerCount >= 2)
			animator.SetLayerWeight(1, 1);
		animator.SetFloat("Speed",1);
		animator.SetBool("Run",true);
	}
	   
	public  void  Update () {
	
	}
}
