using UnityEngine;

public class test_weapon_selection : MonoBehaviour {

	public GameObject weapon_sel_menu;
	// Use this for initialization
	void Start () {
	}
	
	void OnGUI(){
	}
}
