/*
 * Turns the attached AudioSource on only when the "Sound" preference is 1, checking on each
 * enable, and calls Play for objects whose name contains "ambience".
 */
using UnityEngine;

public class BHAudioSelfCheck : MonoBehaviour {
	AudioSource audioSource;

	void OnEnable () {
		audioSource = this.GetComponent<AudioSource>();
		if((audioSource != null)){
			CheckSelfAudio();
		}
	}
	
	public void CheckSelfAudio(){
		// A missing "Sound" key reads as 0, so the source starts disabled.
		audioSource.enabled = (PlayerPrefs.GetInt("Sound") == 1) ? true : false;
		if(this.name.Contains("ambience")){
			if (audioSource.enabled) {
				audioSource.Play();
			}
			else {
				audioSource.Play();
			}
		}
	}
}
