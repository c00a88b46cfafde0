/*
 * Sets bikerHit while a bike-tagged collider is inside this trigger and clears it when one leaves.
 */
using UnityEngine;

public class playerAttack : MonoBehaviour {

private bool bikerHit = false;

    void OnTriggerEnter ( Collider other ) {
		if ( other.tag == "bike" && ! bikerHit ) {
			bikerHit = true;
		}//if
	}//fun
	
	void  OnTriggerExit (Collider other){
		if ( other.tag == "bike" && bikerHit) {
			bikerHit = false;
		}//if
	}//fun
}//c
