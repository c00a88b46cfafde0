/*
 * Moves a police bike along world x and switches it between crawling and chasing the Player-tagged
 * target by distance. Each enable resets it to a slow crawl at pos1 or pos2. Update moves it by
 * moveSpeed, turns it toward the target while chasing, and casts short rays ahead (x), left
 * (forward) and right (back) to halt on cars or the player and to sidestep the player. FixedUpdate
 * repeats the halting rays and also halts on bikes. A chase starts inside chaseRange and ends
 * beyond giveUpRange, after which speed decays back to the crawl.
 */
using UnityEngine;
using System.Collections;

public class policeMovement : MonoBehaviour {
	
	/// <summary>
	/// World-x speed applied at the start of every Update; the rays zero it on a blocking hit.
	/// </summary>
	public float moveSpeed=0.0f;
	public float rotationSpeed = 1.0f;
	public float attackRange = 3.0f;
	/// <summary>
	/// A chase starts when dist &lt; chaseRange and stops once dist &gt; giveUpRange; between 10
	/// and 20 the current state holds.
	/// </summary>
	public float chaseRange  = 10.0f;
	public float giveUpRange = 20.0f;
	public float attackRepeatTime = 1.0f;
	/// <summary>
	/// Zeroed on enable and set to 75 on every chasing frame, where it is also copied into
	/// moveSpeed.
	/// </summary>
	public float parallelSpeed = 78.0f;
	
	public Transform target;
	float pauseDuration;
	public Transform myTransform;
	float attackTime;
	/// <summary>
	/// Distance to the target, kept from the last frame the target existed.
	/// </summary>
	float dist;
	
	public bool chasing = false;
	
	RaycastHit hit ;
	public float rayCastLenght ;
	public Vector3 policeStartSpeed;
	
	public float angle ;
	/// <summary>
	/// Degrees per second passed to RotateTowards, so 0.3 turns the bike very slowly.
	/// </summary>
	public float angleSpeed = 0.3f;
	public Transform pos1;
	public Transform pos2;
	int rand;
	bool shiftQueued;
	
	void  Awake (){
		myTransform = transform;
	}//fun
	
	
	void OnEnable(){
		// Integer range gives 1, 2 or 3: a 3, one chance in three, spawns at pos1; a 1 or 2 spawns
		// at pos2.
		rand = Random.Range(1,4);
		chasing = false;
		// Every re-enable restarts the bike as a slow, non-chasing crawl.
		moveSpeed = 0.1f;
		parallelSpeed = 0.0f;
		
		
		
		if(rand > 2){
		gameObject.transform.position = pos1.position;
		Debug.Log("left police: " +rand);
		}else{
		gameObject.transform.position = pos2.position;
		Debug.Log("right police: " +rand);
		}//if
	}//fun
	
	void  Start (){
		// Start runs once, after the first OnEnable, so the target is looked up after the spawn
		// position is set.
		target = GameObject.FindWithTag("Player").transform;
		attackTime = Time.time;
	}//fun
	
	void  FixedUpdate (){
		
			// Front ray from 1.5 up and 0.4 along x, pointing along +x, the travel direction, four
			// rayCastLenghts long.
			if( Physics.Raycast( transform.position + Vector3.up * 1.5f + Vector3.right * 0.4f  , Vector3.right , out hit , rayCastLenght * 4) ){
			if(hit.collider.gameObject.tag == "car" || hit.collider.gameObject.tag == "bike"){
		   moveSpeed = 0;
		   parallelSpeed = 0;
			Debug.Log("collide with car or bike from front in fixed update: " +moveSpeed);
			}//if
			if(hit.collider.gameObject.tag == "Player"){
			   moveSpeed = 0;
		       parallelSpeed = 0;
			   Debug.Log("collide with player from front in fixed update: " +moveSpeed);
			}//if
		}//if
		
		// Side rays look along world z: forward is treated as left and back as right.
		if ( Physics.Raycast( transform.position + Vector3.up * 1.4f + Vector3.right * -0.4f , Vector3.forward , out hit , rayCastLenght * 3) ){//raycast for left
			if ( hit.collider.gameObject.tag == "car" || hit.collider.gameObject.tag == "bike" ){
			moveSpeed = 0;
		    parallelSpeed = 0;
			Debug.Log("collide with car or bike from left in fixed update: " +moveSpeed);
			}//if
		}//if
		
		if ( Physics.Raycast( transform.position + Vector3.up * 1.4f + Vector3.right * -0.4f , Vector3.back , out hit , rayCastLenght * 3) ){
			if ( hit.collider.gameObject.tag == "car" || hit.collider.gameObject.tag == "bike" ){
			Debug.Log("collide with car or bike from right in fixed update: " +moveSpeed);
			}//if
		}//if
	}//fun
	
	
	IEnumerator increaseBikeSpeed(){
	  yield return new WaitForSeconds(0.07f);
      moveSpeed +=1.8f;
	}//ienum
	
	/// <summary>
	/// Half a second after the player is seen on the right, shifts 1.14 units toward local -z, then
	/// allows another shift.
	/// </summary>
	IEnumerator attackPlayer(){
	  yield return new WaitForSeconds(0.5f);
	  transform.Translate(0,0,-1.14f);
	  shiftQueued = false;
	  Debug.Log("bike is at right");
	}//ienum
	 
	void Update () {
	
	  //any time we have moveSpeed we move our police bike in world "x" space: right
		  myTransform.position += Vector3.right * moveSpeed * Time.deltaTime;
		  
		
		if ( target ) {
			// Measured before the chase logic, so this frame's state change uses this frame's
			// distance.
			dist = (target.position - myTransform.position).magnitude;
		}//if
		if ( chasing ) {
			// Speed is forced to 75 here each chasing frame, but the rays below may zero it again,
			// and the position step at the top of the next Update uses whatever they leave.
			parallelSpeed = 75.0f;
			moveSpeed = parallelSpeed;
			
			Quaternion lookDirection = Quaternion.LookRotation (target.position - myTransform.position);//receving direction
			// At most angleSpeed times deltaTime degrees of turn per frame.
			myTransform.rotation =  Quaternion.RotateTowards ( myTransform.rotation , lookDirection ,  angleSpeed * Time.deltaTime );//smooth transtion from facing direction to moving direction
		    
			
			if( Physics.Raycast( myTransform.position + Vector3.up * 1.4f + Vector3.right * -0.4f  , Vector3.back , out hit , rayCastLenght * 3) ){
			
			if(hit.collider.gameObject.tag == "car"){
			Debug.Log("collide with car or bike from right in chasing update: " +moveSpeed);
			}//if
			if(hit.collider.gameObject.tag == "Player" && ! shiftQueued){
				// The sideways shift is delayed, and only one is queued at a time.
				shiftQueued = true;
				StartCoroutine ( attackPlayer() );
			}//if
		}//if
		
			if( Physics.Raycast( transform.position + Vector3.up * 1.5f + Vector3.right * -0.4f  , Vector3.forward , out hit , rayCastLenght * 3) ){
			if(hit.collider.gameObject.tag == "car"){
				moveSpeed = 0;
		        parallelSpeed = 0;
				Debug.Log("collide with car or bike from left in chasing update: " +moveSpeed);
			}//if
		}//if
		
			// A player on the left moves the bike 1.35 units along local +z at once, on every
			// frame the ray still hits.
			if( Physics.Raycast( transform.position + Vector3.up * 1.4f + Vector3.right * -0.4f  , Vector3.forward , out hit , rayCastLenght * 3) ){
			if(hit.collider.gameObject.tag == "Player"){
				Debug.Log("bike is at left");
				transform.Translate(0,0,1.35f);
			}//if
		}//if
		
		
		if( Physics.Raycast( transform.position + Vector3.up * 1.5f + Vector3.right * 0.4f  , Vector3.right , out hit , rayCastLenght * 4) ){
			if(hit.collider.gameObject.tag == "car"){
		   moveSpeed = 0;
		   parallelSpeed = 0;
			Debug.Log("collide with car or bike from front in chasing update: " +moveSpeed);
			}//if
		  if(hit.collider.gameObject.tag == "Player"){
          Debug.Log("player is at front: " +moveSpeed);
		  moveSpeed = 0;
		  parallelSpeed = 0;
		  }//if
		}//if
		
			// Ends the chase and removes 10 units per second for this frame; the non-chasing
			// branch keeps slowing it on later frames.
			if ( dist > giveUpRange ) {
				chasing = false;
			   moveSpeed -= 10.0f * Time.deltaTime; 
			}//if
		}else {
			
			if( Physics.Raycast( transform.position + Vector3.up * 1.5f + Vector3.right * 0.4f  , Vector3.right , out hit , rayCastLenght * 4) ){
			if(hit.collider.gameObject.tag == "car"){
		   moveSpeed = 0;
		   parallelSpeed = 0;
			Debug.Log("collide with car or bike from front in fixed update: " +moveSpeed);
			}//if
			
			
			if(hit.collider.gameObject.tag == "Player"){
		     moveSpeed = 0;
		     parallelSpeed = 0;
		     Debug.Log("collide with Player from front in fixed update: " +moveSpeed);
		  }//if
		  
		}//if
			
			if( Physics.Raycast( transform.position + Vector3.up * 1.4f + Vector3.right * -0.4f  , Vector3.forward , out hit , rayCastLenght * 3) ){
			if(hit.collider.gameObject.tag == "car" ){
				moveSpeed = 0;
		        parallelSpeed = 0;
				Debug.Log("collide with car or bike from left in update else: " +moveSpeed);
			}//if
		}//if
		
		if( Physics.Raycast( transform.position + Vector3.up * 1.4f + Vector3.right * -0.4f  , Vector3.back , out hit , rayCastLenght * 3) ){
			if(hit.collider.gameObject.tag == "car"){
			Debug.Log("collide with car or bike from right in update else: " +moveSpeed);
			}//if
		}//if
			
			
			
			
			// After giving up, slow down each frame back to the crawl it started at.
			if ( dist > giveUpRange && moveSpeed > 0.1f ) {
				// Example: at 75 and 60 fps each frame removes about 0.17, so the 0.1 floor is
				// reached after about 7.5 s.
				moveSpeed = Mathf.Max ( 0.1f , moveSpeed - 10.0f * Time.deltaTime );
			}//if
			
			// Only switches the state here; the chasing branch first runs on the next Update.
			if ( dist < chaseRange ) {
				chasing = true;
				// Adds 1.8 once, 0.07 s after the chase begins.
				StartCoroutine ( increaseBikeSpeed() );
			}//if
		}//if
		
	}//fun
	
	/// <summary>
	/// Side rays are drawn one rayCastLenght long and the front ray four, while the side casts use
	/// three.
	/// </summary>
	void  OnDrawGizmosSelected (){
		Gizmos.color = Color.yellow;
		Gizmos.DrawRay ( transform.position + Vector3.up * 1.4f + Vector3.right * -0.4f  , Vector3.forward  * rayCastLenght );
		Gizmos.color = Color.green;
		Gizmos.DrawRay ( transform.position + Vector3.up * 1.4f + Vector3.right * -0.4f , Vector3.back * rayCastLenght );
		Gizmos.color = Color.cyan;
		Gizmos.DrawRay( transform.position + Vector3.up * 1.5f + Vector3.right * 0.4f , Vector3.right * rayCastLenght * 4);
	}//fun
	
	void  OnCollisionEnter (Collision other){
		if(other.gameObject.tag == "Player"){
		Debug.Log("police collide with player");
		// Kinematic means physics no longer pushes this bike; Update still moves it through its
		// transform.
		gameObject.rigidbody.isKinematic = true;
		}//if
	}//fun
}//c
