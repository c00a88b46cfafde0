/*
 * Watches two GameScore counters each frame. When scoreWtemp equals 500 it points this object's
 * Ontrigger at road with cars2 and hurdles2; when scoreWcarTurn equals 1000 it sets turnSpeed 1.44
 * on every carMovement in AllCars. Each action runs once, guarded by cond and cond2, and road4Exit
 * sets cond again.
 */
using UnityEngine;
using System.Collections.Generic;

public class road4 : MonoBehaviour {
public GameScore scoreCntrl;
public bool  cond;
public bool cond2;

public GameObject road ;

public int wheelie;
public int carTurn;

public List < GameObject > cars2 = new List < GameObject >();
public List < GameObject > hurdles2 = new List < GameObject >();
public List < GameObject > AllCars = new List < GameObject >();



	void  Start (){
		cond = true;
		cond2 = true;
	}//fun
	
	void   Update (){
		
		wheelie = scoreCntrl.scoreWtemp;
		
		carTurn = scoreCntrl.scoreWcarTurn;
		
		
		if(wheelie == 500 && cond){
			startRoad4();
			
		}//if
		
		if ( carTurn == 1000 && cond2 ) {
			changeSpeed();
		}//if
		
	}//fun
	
	
	
	
	void  startRoad4 (){
		cond = false;

			gameObject.GetComponent<Ontrigger>().nextTrack = road;
			gameObject.GetComponent<Ontrigger>().cars = cars2;
			gameObject.GetComponent<Ontrigger>().hurdles = hurdles2;
			
	}//fun
	
	void  changeSpeed (){
		cond2 = false;
		for ( int i = 0; i < AllCars.Count; i++ ) {
				if ( AllCars [ i ].GetComponent < carMovement > () ) {
					AllCars [ i ].GetComponent < carMovement > ().turnSpeed = 1.44f;
				}//if
			}//for
	}//fun
}//c
