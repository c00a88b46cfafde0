/*
 * Destroys its GameObject DieTime seconds after Start, through a coroutine that waits once.
 */
using UnityEngine;
using System.Collections;

public class selfDistruct : MonoBehaviour {

public float  DieTime ;

	void   Start () {
StartCoroutine ( destroyGameObject( DieTime ) );
}//f
	
 IEnumerator  destroyGameObject ( float time ) {
		yield return new WaitForSeconds ( time  );
		
		Destroy ( gameObject );
	}//f
}//c
