/*
 * When a Player-tagged collider enters this trigger, every car in carList is activated, and those
 * with a carMovement component are sent startMovement.
 */
using UnityEngine;
using System.Collections.Generic;

public class road3Mid : MonoBehaviour {

public List<GameObject> carList = new List<GameObject>();


	void  OnTriggerEnter (Collider other){
		if(other.tag =="Player"){
			activeCars();
		}//if
	}//fun
	
	void  activeCars (){
		for ( int i = 0; i < carList.Count; i++ ) {
				carList [ i ].SetActive ( true );
				if ( carList [ i ].GetComponent < carMovement > () ) {
					carList [ i ].SendMessage ( "startMovement" );
				}//if
			}//for
	}//fun
}//c
