/*
 * Drives the rider's kick animations, nitro and wheelie touch controls, hit count and crash
 * ragdolls, talking to other components on the same object through SendMessage calls such as
 * stopCurrentMovement, start_attack and increaseCurrentSpeed. Update ignores all input until
 * enable_start_game sets is_started. A kick cross-fades an attack clip, and a coroutine waits for
 * that clip's playing time before resuming movement, queuing DriveLoop and restoring the direction
 * flags. Nitro and wheelie controls act only after setValuesTrue. A crash, or reaching
 * playerHealth through enemyAttack, spawns bike and rider ragdolls, switches the camera, plays the
 * accident sound and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class playerAnimation : MonoBehaviour {

public GameObject ragdolBike ;
public GameObject ragdolPlayer ;
public GameObject childObject;
public GUITexture rightBtn;
public GUITexture leftBtn;
public GUITexture nosBtn;
public GUITexture wheelie;
/// <summary>
/// A right kick clears LCond and a left kick clears RCond; a kick starts its timed return to
/// driving only while its own side's flag is still set, and the coroutines set both back to true.
/// </summary>
public bool RCond;
public bool LCond;
public bool crashCond;
public GameObject flame;
/// <summary>
/// Hits taken so far; playerHit and enemyAttack compare it for equality with playerHealth.
/// </summary>
public int enemysHit ;
public int playerHealth;

private bool hitOnce = true;
private bool bikerHit ;
private RaycastHit  hit ;
public float rayCastLenght ;
public Vector3 ragdolSpeed ;
/// <summary>
/// Cleared by the first crash collision, so a further contact before the destroy takes effect
/// spawns no second pair of ragdolls.
/// </summary>
bool triggered ;
/// <summary>
/// Counts frames in which the Wheelie clip was playing while its button was held; shown in
/// wheelieScoreLabael.
/// </summary>
int wheelieCounter;
public GUIText wheelieScoreLabael;
 bool beagnCond ;
 bool stationaryCond;
public GameScore scrCntrl;
public bool  nosWheelieCond;
public GameObject scorePop ;
public Transform scorePOS ;
 bool attacking ;

/// <summary>
/// Sent as the argument of enable_camera when the rider crashes or dies.
/// </summary>
private int default_camera;

private bool is_started = false;

	
	// Use this for initialization
	void  Start (){
		nosWheelieCond =false;
		beagnCond =true;
		RCond = true;
		LCond = true;
		crashCond = true;
		triggered = true;
		// Attack clips run at 1.75 times normal speed, and the coroutine delays divide clip length
		// by this speed: a 1.4 s clip returns to driving after 0.8 s.
		childObject.animation[ "attack1" ].speed = 1.75f;
		childObject.animation[ "attack2" ].speed = 1.75f;
	}//fun
	
	// Update is called once per frame
	void  Update (){
		
		if ( !is_started )
		{
		   return;
		}
		
		// Keyboard kicks mirror the touch buttons, e for the right and q for the left, but unlike
		// the buttons they are not blocked while attacking is set.
		if ( Input.GetKeyDown ( "e" ) ) {
				// These messages go to other components on this GameObject; SendMessage's default
				// options expect some component to receive them.
				SendMessage ( "stopCurrentMovement" );//for carMovement
			LCond = false;
			childObject.animation.CrossFade ( "attack2" );
				if ( RCond ) {
					StopCoroutine ( "DriveLoopLeft" );
					// Delay is the attack clip's real playing time, its length divided by its
					// speed.
					StartCoroutine ( DriveLoopRight ( childObject.animation [ "attack2" ].clip.length / childObject.animation [ "attack2" ].speed ) );
				}//if
			attacking = true;
			SendMessage ( "start_attack" );
			sound_manager.Instance.play_kick_sound();
		}//if
		if ( Input.GetKeyDown ( "q" ) ) {
				SendMessage ( "stopCurrentMovement" );//for carMovement
				RCond = false;
				childObject.animation.CrossFade ( "attack1" );
				if ( LCond ) {
					StopCoroutine ( "DriveLoopRight" );
					StartCoroutine ( DriveLoopLeft ( childObject.animation [ "attack1" ].clip.length / childObject.animation [ "attack1" ].speed ) );
				}//if
			attacking = true;
			SendMessage ( "start_attack" );
			sound_manager.Instance.play_kick_sound();
		}//if
		
		// Touch kicks read only the first touch, fire on its Began phase, and are skipped while an
		// attack is already playing.
		if ( Input.touchCount > 0 ) {
			
			if ( rightBtn.HitTest ( Input.GetTouch ( 0 ).position ) && ! attacking ) {//GUIElement class function
				if ( Input.GetTouch ( 0 ).phase == TouchPhase.Began ) {
					SendMessage ( "stopCurrentMovement" );//for carMovement
				    
					LCond = false;
				    
				    
					childObject.animation.CrossFade ( "attack2" );
					attacking = true;
					SendMessage ( "start_attack" );
					sound_manager.Instance.play_kick_sound();
					if ( RCond ) {
						StopCoroutine ( "DriveLoopLeft" );
						StartCoroutine ( DriveLoopRight ( childObject.animation [ "attack2" ].clip.length / childObject.animation [ "attack2" ].speed ) );
					}//if
				}//if
			}//if
			if ( leftBtn.HitTest ( Input.GetTouch ( 0 ).position ) && ! attacking ) {
				if ( Input.GetTouch ( 0 ).phase == TouchPhase.Began ) {
					SendMessage ( "stopCurrentMovement" );//for carMovement
					RCond = false;
					childObject.animation.CrossFade ( "attack1" );
					SendMessage ( "start_attack" );
					attacking = true;
					sound_manager.Instance.play_kick_sound();
					if ( LCond ) {
						StopCoroutine ( "DriveLoopRight" );
						StartCoroutine ( DriveLoopLeft ( childObject.animation [ "attack1" ].clip.length / childObject.animation [ "attack1" ].speed ) );
					}//if
				}//if
			}//if
		}//if
		
		
		// Checked every frame, so end_attack is sent once, on the first frame after neither kick
		// clip is playing.
		if ( attacking && ! childObject.animation.IsPlaying ( "attack1" ) && ! childObject.animation.IsPlaying ( "attack2" ) ){
			attacking = false;
			SendMessage ( "end_attack" );
		}//if
		
		
		if ( nosWheelieCond ) {    //this things will be active after player collected nos power up
			if ( Input.touchCount > 0 ) {
				if ( nosBtn.HitTest ( Input.GetTouch ( 0 ).position ) ) {
					// A still finger on the nitro button plays nitro, adds a point and raises
					// speed on every frame it is held; lifting it queues DriveLoop and restores
					// normal speed, and a moving finger does neither.
					if ( Input.GetTouch ( 0 ).phase == TouchPhase.Stationary ) {
						childObject.animation.Play ( "nitro" );
						scrCntrl.points++;
						SendMessage ( "increaseCurrentSpeed" );//for carMovement
					}else if ( Input.GetTouch ( 0 ).phase == TouchPhase.Ended ) {
						childObject.animation.CrossFadeQueued ( "DriveLoop" );
						SendMessage ( "normalCurrentSpeed" );//for carMovement
					}//if
				}//if
				
				if ( wheelie.HitTest ( Input.GetTouch ( 0 ).position ) ) {
					if ( Input.GetTouch ( 0 ).phase == TouchPhase.Stationary ) {
						// Time 2.3 with speed 0 freezes the Wheelie clip on one pose for as long
						// as the button is held.
						childObject.animation [ "Wheelie" ].time = 2.3f;
						childObject.animation [ "Wheelie" ].speed = 0;
						childObject.animation.CrossFade ( "Wheelie" );
						// Points and wheelieCounter rise once per frame while the clip plays, so a
						// held wheelie scores continuously.
						if ( childObject.animation.IsPlaying ( "Wheelie" ) ) {
							wheelieCounter ++;
							scrCntrl.points ++;
							SendMessage ( "isWheelieTrue" );//for carMovement
						}//if
						wheelieScoreLabael.text=string.Empty +wheelieCounter;
						SendMessage ( "lessSteerAngle" );//for carMovement
					}else if ( Input.GetTouch ( 0 ).phase == TouchPhase.Ended ) {
						childObject.animation.CrossFade ( "DriveLoop" );
						SendMessage ( "normalSteerAngle" );
						SendMessage ( "isWheelieFalse" );
					}//if
				}//if
			}//if
		}//if

	}//update
	
	/// <summary>
	/// After time seconds, resumes movement, queues DriveLoop behind the current clip and sets both
	/// direction flags back to true.
	/// </summary>
	IEnumerator  DriveLoopRight ( float time ) {
		yield return new WaitForSeconds (time);
		SendMessage ( "activeCurrentMovement" );
		childObject.animation.CrossFadeQueued ( "DriveLoop" );
        RCond = true;
		LCond = true;
		hitOnce = true;
	}//Ienum
	
	/// <summary>
	/// Same steps as DriveLoopRight, kept under its own name so each side's return is started and
	/// stopped separately.
	/// </summary>
	IEnumerator  DriveLoopLeft ( float time ) {
		yield return new WaitForSeconds (time);
		SendMessage ( "activeCurrentMovement" );
		childObject.animation.CrossFadeQueued ( "DriveLoop" );
         RCond = true;
		LCond = true;
		hitOnce = true;
	}//Ienum
	
	/// <summary>
	/// Counts a hit; when the count equals playerHealth the NewScene level is loaded, otherwise
	/// hit1 plays.
	/// </summary>
	void playerHit(){
		enemysHit++;
		if(enemysHit == playerHealth){
			Application.LoadLevel("NewScene");
		}else{
			childObject.animation.Play("hit1");
		}//if
	}//fun
	
	/// <summary>
	/// Plays hit1 only if no clip is running, so a kick animation is not cut off; at the last hit,
	/// dead() runs the crash after 0.57 s.
	/// </summary>
	void  enemyAttack (){
		enemysHit ++;
		if ( ! childObject.animation.isPlaying ) {
			childObject.animation.Play ( "hit1" );
			
		}//if
		if ( enemysHit == playerHealth ) {
			StartCoroutine ( dead() );
		}//if
	}//fun
	
	IEnumerator  dead (){
		yield return new WaitForSeconds (0.57f);
		Debug.Log("health equal");
	  // Bike ragdoll spawns 1.3 up; the rider spawns 1.2 along x and 0.4 up, then is turned to a
	  // 174 degree yaw.
	  GameObject myrgdollBike = Instantiate(ragdolBike , new Vector3(transform.position.x , transform.position.y + 1.3f , transform.position.z) , transform.rotation) as GameObject;
      GameObject myrgdoll = Instantiate(ragdolPlayer , new Vector3(transform.position.x + 1.2f , transform.position.y + 0.4f,  transform.position.z) , transform.rotation) as GameObject;
	  myrgdoll.transform.eulerAngles = new Vector3(0,174,0);
		
		// AddForce takes effect in the next physics step, so it adds to the ragdolSpeed velocity
		// set below rather than being replaced by it.
		myrgdollBike.rigidbody.AddForce(transform.right * 20000);
		myrgdoll.rigidbody.AddForce(transform.up * 20000);
		myrgdollBike.rigidbody.velocity = ragdolSpeed;
		myrgdoll.rigidbody.velocity = ragdolSpeed;
		
		GameObject.FindGameObjectWithTag("MainCamera").SendMessage("enable_camera" , 
		default_camera);
		sound_manager.Instance.play_accident_sound();
		// Destroying this object ends its coroutines and input handling; the ragdolls remain in
		// the scene.
		Destroy ( gameObject );
		
	}//ienum
	
	
	
	
	/// <summary>
	/// Shows forward and back rays of length rayCastLenght from 1.3 up and 0.2 along x, visible
	/// only while the object is selected in the editor.
	/// </summary>
	void  OnDrawGizmosSelected (){
		Gizmos.color = Color.yellow;
		Gizmos.DrawRay ( transform.position + Vector3.up * 1.3f + Vector3.right * 0.2f  , Vector3.forward  * rayCastLenght );
		Gizmos.color = Color.green;
		Gizmos.DrawRay ( transform.position + Vector3.up * 1.3f + Vector3.right * 0.2f , Vector3.back * rayCastLenght );
		
	}//fun
	
	void  OnCollisionEnter (Collision other){
		// Car, collider and hurdles contacts all end the run the same way; they differ only in the
		// forces, a car pushing along world x and z, the others along world x with a little y plus
		// the object's own forward and right.
		if ( other.gameObject.tag == "car" && triggered ) {
			triggered = false;
			
			// The bike spawns 0.8 up here, lower than the 1.3 used in dead().
			GameObject myrgdollBike = Instantiate(ragdolBike , new Vector3(transform.position.x  , transform.position.y + 0.8f,  transform.position.z) , transform.rotation) as GameObject;
            GameObject myrgdoll = Instantiate(ragdolPlayer , new Vector3(transform.position.x + 1.2f , transform.position.y + 0.4f,  transform.position.z) , transform.rotation) as GameObject;
			myrgdoll.transform.eulerAngles = new Vector3(0,174,0);
			myrgdollBike.rigidbody.AddForce(20000,0,0);
			myrgdoll.rigidbody.AddForce(20000,0,0);
			myrgdollBike.rigidbody.AddForce(Vector3.forward * 20000);
			myrgdoll.rigidbody.AddForce(Vector3.up * 2000);
			myrgdollBike.rigidbody.velocity = ragdolSpeed;
			myrgdoll.rigidbody.velocity = ragdolSpeed;
			scrCntrl.end_the_game();
			
			
			GameObject.FindGameObjectWithTag("MainCamera").SendMessage("enable_camera" , 
			default_camera);
			
			sound_manager.Instance.play_accident_sound();
			Destroy(gameObject);
		}//if
		if ( other.gameObject.tag == "collider" && triggered ) {
			triggered = false;
		
			GameObject myrgdollBike = Instantiate(ragdolBike , new Vector3(transform.position.x , transform.position.y + 0.8f,  transform.position.z) , transform.rotation) as GameObject;
            GameObject myrgdoll = Instantiate(ragdolPlayer , new Vector3(transform.position.x + 1.2f , transform.position.y + 0.4f,  transform.position.z) , transform.rotation) as GameObject;
			myrgdoll.transform.eulerAngles = new Vector3(0,174,0);
			myrgdollBike.rigidbody.AddForce(20000,300,0);
			myrgdoll.rigidbody.AddForce(20000,300,0);
			myrgdollBike.rigidbody.AddForce(transform.forward * 20000);
			myrgdoll.rigidbody.AddForce(transform.right *20000);
			myrgdollBike.rigidbody.velocity = ragdolSpeed;
			myrgdoll.rigidbody.velocity = ragdolSpeed;
			scrCntrl.end_the_game();
			GameObject.FindGameObjectWithTag("MainCamera").SendMessage("enable_camera" , 
			default_camera);
			sound_manager.Instance.play_accident_sound();
			Destroy(gameObject);
		}//if
		
		if ( other.gameObject.tag == "hurdles" && triggered ) {
			triggered = false;
		
			GameObject myrgdollBike = Instantiate(ragdolBike , new Vector3(transform.position.x  , transform.position.y + 0.8f,  transform.position.z) , transform.rotation) as GameObject;
            GameObject myrgdoll = Instantiate(ragdolPlayer , new Vector3(transform.position.x + 1.2f , transform.position.y + 0.4f,  transform.position.z) , transform.rotation) as GameObject;
			myrgdoll.transform.eulerAngles = new Vector3(0,174,0);
			myrgdollBike.rigidbody.AddForce(20000,300,0);
			myrgdoll.rigidbody.AddForce(20000,300,0);
			myrgdollBike.rigidbody.AddForce(transform.forward * 20000);
			myrgdoll.rigidbody.AddForce(transform.right *20000);
			myrgdollBike.rigidbody.velocity = ragdolSpeed;
			myrgdoll.rigidbody.velocity = ragdolSpeed;
			scrCntrl.end_the_game();
			GameObject.FindGameObjectWithTag("MainCamera").SendMessage("enable_camera" , 
			default_camera);
			sound_manager.Instance.play_accident_sound();
			Destroy(gameObject);
		}//if
		
	}//fun
	
	void showScoerPopUp(){
		// Parented to the rider so the popup moves with the bike.
		GameObject popUp = Instantiate(scorePop ,scorePOS.position ,scorePOS.rotation) as GameObject;
	    popUp.transform.parent = transform;
	}//fun
	
	/// <summary>
	/// Unlocks the nitro and wheelie touch handling in Update.
	/// </summary>
	void setValuesTrue(){
			nosWheelieCond = true;
	}//fun
	
	
	/// <summary>
	/// Until this runs, Update returns at once, so no kick, nitro or wheelie input is read.
	/// </summary>
	public  void enable_start_game () {
	    is_started = true;
	}//fun
	
}//c
