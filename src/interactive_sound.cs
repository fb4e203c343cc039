using UnityEngine;

/// <summary>
/// The voice of the level (tag interactive_sound): plays the request for air support.
/// </summary>
public class interactive_sound : MonoBehaviour {

	public AudioClip request_air_support;

	void play_request_air_support () {
		GetComponent<AudioSource> ().PlayOneShot (request_air_support);
	}
}
