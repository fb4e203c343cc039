/*
 * Keeps the attached AudioSource's mute state matched to a PlayerPrefs string, reading Music for
 * music sources and Sound for the others. It applies the setting in Awake, OnEnable, Start and
 * every Update, so a change made elsewhere takes effect within a frame.
 */
using UnityEngine;

public class music_sound_on_off : MonoBehaviour {

	public bool isMusic;

	public AudioClip victory_sound;

	void Start () {
		if (!isMusic) {

			// Only a stored value of exactly yes mutes the source; any other value, including a
			// missing key, leaves it audible.
			if (PlayerPrefs.GetString ("Sound") == "yes") {
				this.GetComponent<AudioSource> ().mute = true;
			} else {
				this.GetComponent<AudioSource> ().mute = false;
			}
		}

		if (isMusic) {
			if (PlayerPrefs.GetString ("Music") == "yes") {
				this.GetComponent<AudioSource> ().mute = true;
			} else {
				this.GetComponent<AudioSource> ().mute = false;
			}
		}
	}
	
	void OnEnable () {

		if (!isMusic) {

			if (PlayerPrefs.GetString ("Sound") == "yes") {
				this.GetComponent<AudioSource> ().mute = true;
			} else {
				this.GetComponent<AudioSource> ().mute = false;
			}
		}
		if (isMusic) {
			if (PlayerPrefs.GetString ("Music") == "yes") {
				this.GetComponent<AudioSource> ().mute = true;
			} else {
				this.GetComponent<AudioSource> ().mute = false;
			}
		}
	}

	void Awake(){
		if (!isMusic) {
			if (PlayerPrefs.GetString ("Sound") == "yes") {
				this.GetComponent<AudioSource> ().mute = true;
			} else {
				this.GetComponent<AudioSource> ().mute = false;
			}
		}
		if (isMusic) {
			if (PlayerPrefs.GetString ("Music") == "yes") {
				this.GetComponent<AudioSource> ().mute = true;
			} else {
				this.GetComponent<AudioSource> ().mute = false;
			}
		}
	}
	
	void Update () {

		if (!isMusic) {
			if (PlayerPrefs.GetString ("Sound") == "yes") {
				this.GetComponent<AudioSource> ().mute = true;
			} else {
				this.GetComponent<AudioSource> ().mute = false;
			}
		}
		if (isMusic) {
			if (PlayerPrefs.GetString ("Music") == "yes") {
				this.GetComponent<AudioSource> ().mute = true;
			} else {
				this.GetComponent<AudioSource> ().mute = false;
			}
		}
		
	}

	/// <summary>
	/// Plays the victory clip only on a music source; the mute check every frame still applies, so
	/// a muted source plays it silently.
	/// </summary>
	public void stop_ingame_play_vic(){
		if (isMusic) {
			this.GetComponent<AudioSource> ().PlayOneShot (victory_sound);
		}
	}

}
