using UnityEngine;

/// <summary>
/// On the MainCamera object: enable_camera enables one of the cameras and disables the others.
/// </summary>
public class camera_manager : MonoBehaviour {

public Camera[] cameras;

	public void  enable_camera (int i){
		for ( int c = 0; c < cameras.Length; c++ ) {
			cameras [ c ].enabled = c == i;
		}//for
	}//fun
}//c
