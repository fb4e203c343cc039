/*
 * Steps a first-run tutorial through the move, zoom and shoot panels, keeps progress in the tut
 * PlayerPrefs key and exposes is_tut_running to other code.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial : MonoBehaviour {

	public GameObject move_tut_panel;
	public GameObject zoom_btn_panel;
	public GameObject shoot_tut_panel;
	public static bool is_tut_running=false;
	// Use this for initialization
	void Start () {
		
		// Only a value of 0, which includes a missing key, starts the tutorial; it is set to 1 at
		// once, so the tutorial does not start again.
		if (PlayerPrefs.GetInt ("tut") == 0) {
			move_tut_panel.SetActive (true);
			PlayerPrefs.SetInt ("tut", 1);
			is_tut_running = true;
		}
	}

	public void move_tut(){
	}

	public void Zoom_tut(){
		move_tut_panel.SetActive (false);
		zoom_btn_panel.SetActive (true);
		PlayerPrefs.SetInt ("tut", 2);
	}

	public void zoom_move_tut(){
		PlayerPrefs.SetInt ("tut", 3);
		zoom_btn_panel.SetActive (false);
		shoot_tut_panel.SetActive (true);
	}

	public void complete_tut(){
		PlayerPrefs.SetInt ("tut", 5);
		shoot_tut_panel.SetActive (false);
		is_tut_running = false;
		gameObject.SetActive (false);
	}
}
