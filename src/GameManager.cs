/*
 * Tracks end-of-game state in static fields. Once waves_completed is set and no object tagged
 * "Enemy" remains, it disables controls, tells the player the game ended, and reports a win after
 * three seconds. Wins and losses both pass through call_game_end, which sets is_game_ended and
 * sends game_ended upward with the stored win flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static bool is_game_ended = false;
	public static int total_enemies_killed;
	public static bool waves_completed;
	bool is_game_status;
	void Start()
	{
		is_game_ended = false;
		total_enemies_killed = 0;
		waves_completed = false;
	}
	
	void Awake()
	{
		is_game_ended = false;
		total_enemies_killed = 0;
		waves_completed = false;
	}

	
	// Update is called once per frame
	void Update()
	{ 
		if (waves_completed)
		{
			GameObject[] all_enemies = GameObject.FindGameObjectsWithTag("Enemy");
			if (all_enemies.Length <= 0)
			{
				gameObject.SendMessageUpwards("make_controls_false");
				GameObject.FindGameObjectWithTag("Player").SendMessage ("game_end");
				StartCoroutine (wait_for_animation());
				// Clearing the flag keeps later frames from starting the end sequence again while
				// the coroutine waits.
				waves_completed = false;
			}
		}
	}
	public void game_win_called()
	{
		is_game_status = true;
		call_game_end ();
	}

	public void game_lost_called()
	{
		is_game_status = false;
		call_game_end ();
	}


	public void call_game_end()
	{
		is_game_ended = true;
		gameObject.SendMessageUpwards ("game_ended",is_game_status);
	}

	IEnumerator wait_for_animation()
	{
		yield return new WaitForSeconds (3f);
		game_win_called ();
	}
}
