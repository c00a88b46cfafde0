using UnityEngine;

public class tryagain : MonoBehaviour {

	// Update is called once per frame
	void  Update (){
		// Escape is detected, but pressing it does nothing yet.
		if(Input.GetKeyDown(KeyCode.Escape)){
		   
		}//if
	}//fun
}//c
