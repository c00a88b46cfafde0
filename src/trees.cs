/*
 * Turns this object every frame to face the Player-tagged object, or the Cam transform when
 * isNotMain is set.
 */
using UnityEngine;

public class trees : MonoBehaviour {

	void  Start (){
		if ( ! isNotMain ) {
			player = GameObject.FindWithTag("Player").transform;
		}else {
			player = Cam;
		}//if
		
	}//fun
	
	Transform player ;
	public bool isNotMain ;
	public Transform Cam ;
	
	void  Update (){
	transform.LookAt ( player );
		
	}//fun
}//c
