/*
 * Runs the weapon and character selection screen. On enable it shows the coin total, turns on the
 * gun saved in game_data with its character, and saves that choice back. Next and previous cycle
 * current_weapon, buy_weapon unlocks for coins, and next_pressed hands off to loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_selection : MonoBehaviour {

	public static bool is_weapon_selection=false;
	private int current_weapon;

	public GameObject[] guns;
	public Text total_coins_text;
	public GameObject not_enough_coinobj;
	public GameObject level_sel_panel;
	public GameObject loading_panel;

	private int total_weapons=2;

	private characer_selection_env charac_env;

	void OnEnable(){

		show_total_coins ();

		activate_weapon ();

		set_game_data_values ();


	}


	public void activate_weapon(){

		charac_env = GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ();

		int charac_no = game_data.Instance.get_ist_character_no ();

		// Starts at 1, so guns[0] is never used; a saved number outside 1 to guns.Length - 1 falls
		// back to 1. With four slots and a saved 7, i = 1 resets charac_no to 1, and guns 2 and 3
		// are turned off.
		for (int i = 1; i < guns.Length; i++) {
			if (i == charac_no || (i == 1 && (charac_no < 1 || charac_no >= guns.Length))) {
				if (i == charac_no) {
					guns [charac_no].SetActive (true);
					charac_env.make_charater_on (charac_no);
				} else {
					charac_no = 1;
					guns [charac_no].SetActive (true);
					charac_env.make_charater_on (charac_no);
					Debug.Log ("guns number is wrongly selected");
				}
			} else {
				guns [i].SetActive (false);
			}
		}
		current_weapon = charac_no;
	}


	public void disable_all(){
		for (int i = 1; i < guns.Length; i++) {
			if (guns [i] != null) {
				guns [i].SetActive (false);
			}
		}
	}

	public void next_weapon_btn_click(){
		charac_env = GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ();
		//to disable the current weapon
		guns [current_weapon].SetActive (false);
		//increase the current weapon number
		current_weapon++;
		//if current weapon number is greater than total weapons then it should be 1
		if (current_weapon > total_weapons) {
			// total_weapons is fixed at 2, so next on weapon 2 wraps to 1, however many guns are
			// assigned.
			current_weapon = 1;
		}

		guns [current_weapon].SetActive (true);
		charac_env.make_charater_on (current_weapon);
	}
	public void prev_weapon_btn_click(){
		charac_env = GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ();

		guns [current_weapon].SetActive (false);
		current_weapon--;
		//if current weapon number is lesser or equal to 0 then it should be total_weapons
		if (current_weapon <= 0) {
			// Previous on weapon 1 wraps to 2.
			current_weapon = total_weapons;
		}
		guns [current_weapon].SetActive (true);

		charac_env.make_charater_on (current_weapon);
	}


	public void show_total_coins(){
		int total_coins = PlayerPrefs.GetInt ("total_coins", 0);
		total_coins_text.text = total_coins.ToString ();
	}

	public void buy_weapon(Text coins_req){
		charac_env = GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ();
		int total_coins = PlayerPrefs.GetInt ("total_coins", 0);

		// The price comes from the passed label's text, so that text must hold a plain integer.
		int req_coins = int.Parse (coins_req.text);
		if (total_coins >= req_coins) {
			// Uses the same weapons_unlocked_<n> key the guns component reads, then saves the
			// weapon as the selected character and reruns activate_weapon to refresh the display.
			PlayerPrefs.SetInt ("weapons_unlocked_" + current_weapon, 1);
			game_data.Instance.set_ist_character_no (current_weapon);
			disable_all ();
			activate_weapon ();
			total_coins -= req_coins;
			PlayerPrefs.SetInt ("total_coins", total_coins);
			show_total_coins ();
		} else {
			if (not_enough_coinobj != null) {
				not_enough_coinobj.SetActive (true);
				// The character is hidden only when a not-enough-coins object is assigned.
				charac_env.make_allcharater_off ();
			}
		}

	}

	public void set_game_data_values(){
		game_data.Instance.set_ist_character_no (current_weapon);
	}

	public void next_pressed(){
		charac_env = GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ();
		set_game_data_values ();
		gameObject.SetActive (false);
		charac_env.make_allcharater_off ();
		loading_panel.SetActive (true);
		loading_panel.SendMessage ("start_loading", "1");
	}

	public void back_pressed(){
		charac_env = GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ();
		this.gameObject.SetActive (false);
		level_sel_panel.SetActive (true);
		charac_env.make_allcharater_off ();
	}

	public void rate_us_pressed(){
	}

	public void open_store(){
	}

	public void make_character_enable(){
		// Relies on charac_env from an earlier lookup; activate_weapon sets it, and OnEnable calls
		// activate_weapon.
		charac_env.make_charater_on (current_weapon);
	}
	public void make_character_disable(){
		charac_env.make_allcharater_off ();
	}

}
