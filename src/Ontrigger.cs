using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// When the Player enters this road section's trigger, the next section is placed ahead along +X
/// and activated with its cars (started where they have carMovement) and hurdles.
/// </summary>
public class Ontrigger : MonoBehaviour {

public GameObject nextTrack;
public float trackDistance;
public List<GameObject> cars = new List<GameObject>();
public List<GameObject> hurdles = new List<GameObject>();

	void  OnTriggerEnter (Collider other){
		if ( other.tag == "Player" ) {
			nextTrack.transform.position = transform.position + Vector3.right * trackDistance;
			nextTrack.SetActive ( true );
			for ( int i = 0; i < cars.Count; i++ ) {
				cars [ i ].SetActive ( true );
				if ( cars [ i ].GetComponent < carMovement > () ) {
					cars [ i ].SendMessage ( "startMovement" );
				}//if
			}//for
			for ( int i = 0; i < hurdles.Count; i++ ) {
				hurdles [ i ].SetActive ( true );
			}//for
		}//if
	}//fun
}//c
