using UnityEngine;

/// <summary>
/// Moves the rider's bike or a traffic car along the road (+X) while moving; the bike tagged Player
/// also steers with the horizontal axis. playerAnimation, road3Mid and Ontrigger send its messages.
/// </summary>
public class carMovement : MonoBehaviour {

public float normalSpeed = 20.0f;
public float speedStep = 0.5f;
public float turnSpeed = 1.0f;
public float currentSpeed;
public float steerAngle;
public bool isWheelie;
bool moving;

	void  Start (){
		normalCurrentSpeed();
		normalSteerAngle();
	}//fun
	
	void  Update (){
		if ( moving ) {
			float heading = 0;
			if ( tag == "Player" ) {
				heading = Input.GetAxis ( "Horizontal" ) * steerAngle * Mathf.Deg2Rad;
			}//if
			// The heading turns from +X toward -Z (the rider's right) as the axis goes positive.
			transform.position += new Vector3 ( Mathf.Cos ( heading ) , 0 , - Mathf.Sin ( heading ) ) * currentSpeed * turnSpeed * Time.deltaTime;
		}//if
	}//fun
	
	void  startMovement (){
		moving = true;
	}//fun
	
	void  activeCurrentMovement (){
		moving = true;
	}//fun
	
	void  stopCurrentMovement (){
		moving = false;
	}//fun
	
	void  increaseCurrentSpeed (){
		currentSpeed += speedStep;
	}//fun
	
	void  normalCurrentSpeed (){
		currentSpeed = normalSpeed;
	}//fun
	
	void  isWheelieTrue (){
		isWheelie = true;
	}//fun
	
	void  isWheelieFalse (){
		isWheelie = false;
	}//fun
	
	void  normalSteerAngle (){
		steerAngle = GameManager.steerA;
	}//fun
	
	void  lessSteerAngle (){
		steerAngle = GameManager.steerA - GameManager.diffSA;
	}//fun
}//c
