/*
 * Manages one upgradeable stat of a weapon, stored in PlayerPrefs under
 * weapon_<number>_<inventory_name>; that level sets the fill bar and the next upgrade price.
 * upgrade_pressed spends total_coins to raise the level. It reads the cost back from the price
 * text, so fill_bar must have run first.
 */
using UnityEngine;

using UnityEngine.UI;

public class inventory : MonoBehaviour {

	public string inventory_name;

	private string weapon_name;

	public Text upgrade_price_text;

	public int weapon_number = 1;

	private int next_invent_no;

	public int initial_value = 1;
	public int final_value = 3;

	public int[] upgrade_prices;

	public GameObject upgrade_btn;

	public GameObject not_enough_coinobj;  

	public Image bar_image;

	// Use this for initialization
	void Awake () {
		string weapon_no = weapon_number.ToString ();
		weapon_name = "weapon_" + weapon_no + "_"+ inventory_name;
		set_player_prefs ();
	}

	void Start () {
		
	}

	void OnEnable () {
		fill_bar ();
	}

	public void set_player_prefs(){
		if (!PlayerPrefs.HasKey (weapon_name)) {
			PlayerPrefs.SetInt (weapon_name, initial_value);
		}
	} 

	public void fill_bar(){
		int current_value = PlayerPrefs.GetInt (weapon_name);
		// The bar always has five steps, so a level of 3 fills 0.6 whatever final_value is.
		bar_image.fillAmount =current_value * (1.0f / 5.0f);
		if (current_value < final_value) {
			upgrade_btn.SetActive (true);
			current_value++;
			// Prices are indexed by the next level, so upgrade_prices needs final_value + 1
			// entries; at level 1 it shows upgrade_prices[2].
			upgrade_price_text.text = upgrade_prices [current_value].ToString ();
		} else {
			upgrade_btn.SetActive (false);
			upgrade_price_text.text = string.Empty;
		}
		next_invent_no = current_value;
	}

	public void upgrade_pressed () {
		int total_coins = PlayerPrefs.GetInt ("total_coins", 0);
		int req_coins = int.Parse (upgrade_price_text.text);
		if (total_coins >= req_coins) {
			PlayerPrefs.SetInt (weapon_name, next_invent_no);
			fill_bar ();
			total_coins -= req_coins;
			PlayerPrefs.SetInt ("total_coins", total_coins);
			GameObject panel_holder = transform.root.gameObject;
			// Expects a child named Weapon_Selection under the root object that handles
			// show_total_coins, so the coin display refreshes.
			GameObject weapon_sel = panel_holder.transform.Find ("Weapon_Selection").gameObject;
			weapon_sel.SendMessage ("show_total_coins");

		} else {
			if (not_enough_coinobj != null) {
				not_enough_coinobj.SetActive (true);
			}
		}
	}
}
