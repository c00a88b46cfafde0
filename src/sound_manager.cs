using UnityEngine;

/// <summary>
/// Plays the kick clip held by sound_effects beside it, or its own accident clip.
/// </summary>
[RequireComponent ( typeof ( AudioSource )) ]
public class sound_manager : MonoBehaviour {

public static sound_manager Instance;
public AudioClip accident_sound;

	void  Awake (){
		Instance = this;
	}//fun
	
	public void  play_kick_sound (){
		audio.clip = GetComponent<sound_effects>().kick_sound;
		audio.Play();
	}//fun
	
	public void  play_accident_sound (){
		audio.clip = accident_sound;
		audio.Play();
	}//fun
}//c
