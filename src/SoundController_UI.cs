using UnityEngine;

/// <summary>
/// Plays the menu sounds; instance_ is set in Awake so every screen can reach it.
/// </summary>
public class SoundController_UI : MonoBehaviour {

	public static SoundController_UI instance_;

	public AudioSource audioSource;
	public AudioClip buttonClick;

	void Awake(){
		instance_ = this;
	}

	public void ButtonClickSound(){
		audioSource.PlayOneShot (buttonClick);
	}
}
