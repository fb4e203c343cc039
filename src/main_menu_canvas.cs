/*
 * Holds the main menu panels; the only working action swaps the main menu panel for the level
 * selection panel, and the level and character handlers do nothing.
 */
using UnityEngine;

public class main_menu_canvas : MonoBehaviour {

	public GameObject main_menu_panel;
	public GameObject level_selection_panel;
	public GameObject character_selection_panel;
	public GameObject settings_panel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void continue_main_menu_title_pressed(){
		level_selection_panel.SetActive (true);
		this.main_menu_panel.SetActive (false);
	}

	public void level_selected(int id){
	}

	public void character_selected(){
	}
}
