/*
 * Slides the parent transform along its local x at moveSpeed only while this object's collider is
 * touching something.
 */
using UnityEngine;

public class ragdolVelocity : MonoBehaviour {

public float moveSpeed ;
public Transform parent ;
private bool collided ;


	void  Update (){
		if ( collided ) {
		parent.localPosition += Vector3.right * moveSpeed * Time.deltaTime; 
	}//if
  }//fun
  
  void  OnCollisionEnter (Collision other){
		collided = true;
	}//fun
	
	void  OnCollisionExit (Collision other){
		collided = false;
	}//fun
}//c
