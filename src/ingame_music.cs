/*
 * Plays music on the required AudioSource: its preset clip, or one of two clips picked at random;
 * a main clip can replace it at quarter volume.
 */
using UnityEngine;

[RequireComponent ( typeof ( AudioSource )) ]
public class ingame_music : MonoBehaviour {

public AudioClip clip1;
public AudioClip clip2;
public AudioClip main_clip;

public bool random_music;
	
	void  Start(){
		if ( ! random_music ) {
		audio.Play();
		}else {
			// Integer Random.Range excludes 3, so this picks 1 or 2.
			change_music ( Random.Range ( 1 , 3 ) );
		}//if
	}//fun
	
	
	public void  change_music (int i){
		audio.Stop();
		if ( i == 1 ) {
			audio.clip = clip1;
		}else {
			audio.clip = clip2;
		}//if
        audio.Play();
	}//fun
	
	public void  stop_sound (){
		audio.Stop();
	}//fun
	
	public void  start_sound (){
		audio.Play();
	}//fun
	
	public void  start_main_sound(){
		audio.clip = main_clip;
		audio.volume = 0.25f;
		start_sound();
	}//fun
}//c
