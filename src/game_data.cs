/*
 * Game-wide singleton that reads and writes the selected character number and the unlocked-level
 * count through PlayerPrefs, and sets each key to 1 when it is absent.
 */
using UnityEngine;

public class game_data : Singleton<game_data> {
	
	public static game_data Instance {

		get{
			return (game_data)mInstance;
		}
		set{
			mInstance=value;
		}

	}
	/// <summary>
	/// This field is separate from the saved levels_unlocked value, and neither the getter nor the
	/// setter reads or writes it.
	/// </summary>
	public int level_no=1;
	// Use this for initialization
	void Start () {
	
	}

	public int get_ist_character_no(){
		if (!PlayerPrefs.HasKey ("character_sel_1")) {
			PlayerPrefs.SetInt ("character_sel_1",1);
		}

		return PlayerPrefs.GetInt ("character_sel_1");
	}
	public void set_ist_character_no(int character_number){
		PlayerPrefs.SetInt ("character_sel_1",character_number);
	}

	public void set_level_no(int level_no){
		PlayerPrefs.SetInt ("levels_unlocked",level_no);
	}

	public int get_level_no(){
		if (!PlayerPrefs.HasKey ("levels_unlocked")) {
			PlayerPrefs.SetInt ("levels_unlocked", 1);
		}
		return PlayerPrefs.GetInt ("levels_unlocked");
	}
}
