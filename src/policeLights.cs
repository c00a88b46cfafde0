/*
 * Alternates two flare objects forever: each pass shows one, waits 0.5 s, shows the other, waits
 * 0.5 s, then starts a fresh pass.
 */
using UnityEngine;
using System.Collections;

public class policeLights : MonoBehaviour {

public GameObject  Flare1;
public GameObject  Flare2;

	
	// Use this for initialization
	void  Start (){
		StartCoroutine ( lights() );
	}//fun
	
	
	IEnumerator lights(){
		Flare2.SetActive(false);
        Flare1.SetActive(true);
	    yield return new WaitForSeconds(0.5f);
		Flare1.SetActive(false);
        Flare2.SetActive(true);
	    yield return new WaitForSeconds(0.5f);
	    StartCoroutine ( lights() );
	}//ienum
}//c
