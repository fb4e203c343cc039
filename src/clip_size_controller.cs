/*
 * Shows a weapon's clip-size level, stored under PlayerPrefs key "weapon_<number>_clipsize" and
 * seeded with initial_value in Awake if absent. Each enable lights blips 1 through the stored
 * level. Below final_value, it also shows the upgrade button with the next level's price.
 */
using UnityEngine;
using UnityEngine.UI;

public class clip_size_controller : MonoBehaviour {

	public Text upgrade_price_text;
	public GameObject upgrade_btn;
	public GameObject[] blips;
	public int[] upgrade_prices;
	public int weapon_number = 1;
	public int initial_value = 1;
	public int final_value = 3;
	string weapon_string;
	void Awake()
	{
		weapon_string = weapon_number.ToString ();
		set_player_prefs ();
	}
	void Start()
	{

	}
	void OnEnable () 
	{
		activate_blips ();
	}

	public void set_player_prefs()
	{
		if (!PlayerPrefs.HasKey ("weapon_" + weapon_string + "_clipsize")) 
		{
			PlayerPrefs.SetInt ("weapon_" + weapon_string + "_clipsize", initial_value);
		}
	}

	public void activate_blips () {
		int current_clip_size = PlayerPrefs.GetInt ("weapon_" + weapon_string + "_clipsize");
		// Starting at 1 leaves blips[0] untouched.
		for (int i = 1; i < blips.Length; i++) 
		{
			if(i <= current_clip_size)
			{
				blips [i].SetActive (true);
			}
			else 
			{
				blips [i].SetActive (false);
			}
		}
		if(current_clip_size < final_value)
		{
			upgrade_btn.SetActive (true);
			current_clip_size ++;
			// The price comes from the next level's index: at stored level 1 the text shows
			// upgrade_prices[2], so the array needs final_value entries plus one.
			upgrade_price_text.text = upgrade_prices[current_clip_size].ToString();
		}
		else 
		{
			upgrade_btn.SetActive (false);
			upgrade_price_text.text = string.Empty;
		}
	}
}
