/*
 * Walks the character toward target after run_away_next or run_away_previous starts the run
 * animation. Rotation is forced to zero each frame. When it gets within 0.2 units, it stops and
 * calls the weapon selection's next or previous handler, depending on the direction recorded at
 * the start.
 */
using UnityEngine;

public class character_selection_player_movement : MonoBehaviour {

	public weapon_selection weapon_selection_script;

	bool is_running;
	public float speed = 5f;

	public GameObject target;
	public GameObject target_intial;
	int counter;
	bool next_or_pre;

	void OnEnable () {
		is_running = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (is_running) 
		{
			var step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target.transform.position, step);
			transform.LookAt(target.transform);
			transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
			// Distance is only checked every fifth frame. MoveTowards never overshoots, so the
			// character waits at the target until the next check.
			counter++;
			if(counter >= 5)
			{
				counter = 0;
				float distance_btw = Vector3.Distance (transform.position, target.transform.position);
				if(distance_btw <= 0.2f)
				{
					is_running = false;

					if (next_or_pre) {
						weapon_selection_script.next_weapon_btn_click ();
					} else {
						weapon_selection_script.prev_weapon_btn_click ();
					}
				}
			}
		}
	}

	public void run_away_next()
	{
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		next_or_pre = true;
		GetComponentInChildren<Animator> ().SetBool ("run", true);
		is_running = true;
	}

	public void run_away_previous()
	{
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		next_or_pre = false;
		GetComponentInChildren<Animator> ().SetBool ("run", true);
		is_running = true;
	}

}
