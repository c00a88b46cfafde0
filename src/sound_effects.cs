using UnityEngine;

/// <summary>
/// Holds the click, punch and kick clips; no behaviour is defined here.
/// </summary>
public class sound_effects : MonoBehaviour {
	
	public AudioClip click_sound;
	public AudioClip punch_sound;
	public AudioClip kick_sound;

	// Use this for initialization
	void Start () {
	
	}
}
