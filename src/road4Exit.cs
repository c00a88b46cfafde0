/*
 * When the player enters this trigger, resets scoreWtemp to 0, points road3Trigger's Ontrigger
 * back at roadOne with carList and hurdleList, and sets road4's cond so the 500 switch can fire
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

public class road4Exit : MonoBehaviour {
public GameScore scrCntrl;
public GameObject road3Trigger;
public GameObject roadOne;

public  List < GameObject > carList = new List < GameObject >();
public  List < GameObject > hurdleList = new List < GameObject >();

void  OnTriggerEnter (Collider other){
	if ( other.tag == "Player" ) {
		scrCntrl.scoreWtemp = 0;
		road3Trigger.GetComponent <Ontrigger> ().nextTrack = roadOne;
		road3Trigger.GetComponent < Ontrigger > ().cars = carList;
		road3Trigger.GetComponent < Ontrigger > ().hurdles = hurdleList;
		road3Trigger.GetComponent < road4 > ().cond = true;
	}//if
}//fun
}//c
