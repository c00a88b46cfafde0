/*
 * selected copies this choice's player and bike indices and steering angles into GameManager's
 * static fields, where other code can read them.
 */
using UnityEngine;

public class playerManager : MonoBehaviour {

public int playerIndex;
public int bikeIndex;
public float steerAngle;
public float diffrntAngle = 0.0F;

	
	public void   selected () {
		GameManager.mybikeIndex = bikeIndex;
		GameManager.myplayerIndex = playerIndex;
		GameManager.steerA = steerAngle;
		GameManager.diffSA = diffrntAngle;
	}//fun
	
}//c
