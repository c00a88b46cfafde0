/*
 * Spins this transform about its local x by wheelSpeed degrees per second.
 */
using UnityEngine;

public class rotateWheels : MonoBehaviour {


public float wheelSpeed ;


void  FixedUpdate (){
	transform.Rotate( wheelSpeed * Time.deltaTime , 0f , 0f);
}//fun
}//c
