/*
 * Shows a locked or an unlocked visual for one weapon slot based on its PlayerPrefs flag, which
 * defaults to unlocked for weapon 1 and to locked for the others on first run.
 */
using UnityEngine;

public class guns : MonoBehaviour {

	private string weapon_string;

	private int max_upgrade_limit = 5;

	public int this_weapon_no = 1;

	public GameObject locked_obj;
	public GameObject unlocked_obj;
	// Use this for initialization

	void Awake(){
		// The key suffix is built before set_player_prefs runs, so it is fixed from the value
		// this_weapon_no holds at Awake.
		weapon_string = this_weapon_no.ToString ();
		set_player_prefs ();

	}

	void Start () {
		
	}

	void OnEnable(){
		activate_lock_unlock ();
	}

	public void set_player_prefs(){
		if (!PlayerPrefs.HasKey ("weapons_unlocked_" + weapon_string)) {
			if (this_weapon_no == 1) {
				PlayerPrefs.SetInt ("weapons_unlocked_" + weapon_string, 1);
			} else {
				PlayerPrefs.SetInt ("weapons_unlocked_" + weapon_string, 0);
			}
		}
	}

	public void activate_lock_unlock(){
		if (PlayerPrefs.GetInt ("weapons_unlocked_" + weapon_string) == 0) {
			locked_obj.SetActive (true);
			unlocked_obj.SetActive (false);
		} else {
			locked_obj.SetActive (false);
			unlocked_obj.SetActive (true);
		}
	}
}
