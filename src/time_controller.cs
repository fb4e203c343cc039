/*
 * Counts level time from Start and shows it on the tagged IngameGui each frame, pausing while the
 * game has ended or timeScale is zero.
 */
using UnityEngine;

public class time_controller : MonoBehaviour {

	private float init_time;

	private IngameGui gui_script;

	void Start () {
		init_time = Time.timeSinceLevelLoad;

		if (GameObject.FindGameObjectWithTag ("Ingamegui") != null) {
			gui_script = GameObject.FindGameObjectWithTag ("Ingamegui").GetComponent<IngameGui> ();
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (GameManager.is_game_ended || Time.timeScale == 0 || gui_script == null)
			return;
		
		gui_script.time_remain = init_time;
		gui_script.update_time_gui ();
		init_time += Time.deltaTime;

	}
}
