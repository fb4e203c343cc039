/*
 * Shows at most one entry of characters: make_charater_on hides all, then enables index id, which
 * must be in range.
 */
using UnityEngine;
using UnityEngine.UI;

public class characer_selection_env : MonoBehaviour {

	public GameObject[] characters;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void make_charater_on(int id)
	{
		foreach(GameObject character in characters)
		{
			character.SetActive (false);
		}
		characters [id].SetActive (true);
	}

	public void make_allcharater_off()
	{
		foreach(GameObject character in characters)
		{
			character.SetActive (false);
		}
	}

}
