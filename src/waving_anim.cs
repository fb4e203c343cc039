/*
 * game_end runs the win sequence: it plays victory audio and turns off movement, combat and
 * health. It plays the win animation and faces the child toward MC_gb. Update then eases the
 * camera's field of view toward 9 and stops at 20.
 */
using UnityEngine;

public class waving_anim : MonoBehaviour {

	public GameObject chil_obj;

	public Camera cam;

	private bool win;

	// Use this for initialization
	void Start () {
		win = false;
	}

	void Update(){
		if (win) {
			cam.fieldOfView = Mathf.Lerp (cam.fieldOfView, 9, 1*Time.deltaTime);
			if (cam.fieldOfView <= 20) {
				win = false;
			}
		}
	}
	
	public void game_end () {
		GameObject.FindGameObjectWithTag ("ingamemusic").SendMessage ("stop_ingame_play_vic");
		GetComponent<PlayerMovement> ().enabled = false;
		GetComponent<PlayerCombat> ().enabled=false;
		GetComponent<HealthSystem> ().enabled=false;
		cam.enabled = true;
		GetComponentInChildren<Animator>().SetBool ("win", true);

		win = true;
		chil_obj.transform.LookAt (GameObject.FindGameObjectWithTag ("MC_gb").transform.position);

		GetComponent<Rigidbody> ().isKinematic = true;
	}
}
