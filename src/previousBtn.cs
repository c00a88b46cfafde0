using UnityEngine;

/// <summary>
/// Holds a camera reference; Update reads touches but does nothing yet.
/// </summary>
public class previousBtn : MonoBehaviour {
public Camera mainCamera;

	void  Update (){
		if(Input.touchCount > 0){
		}//if
	}//fun
}//c
