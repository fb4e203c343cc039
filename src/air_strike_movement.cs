/*
 * Runs an air strike past the player. On start it is placed 50 units from the player along the
 * vector InverseTransformDirection returns for world forward, and it is turned to face the player.
 * After 1.5 seconds it moves at 120 units per second toward a point 150 units the other way. Its
 * first moving frame starts a coroutine that sends die_with_air_strike to each "enemy_soldier"
 * object, 0.1 seconds apart. The object destroys itself after 8 seconds either way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class air_strike_movement : MonoBehaviour {

	Transform player_trans;
	Vector3 start_pos;
	Vector3 final_pos;
	bool can_move;
	bool call_destruction;

	void Start () 
	{
		if(GameObject.FindGameObjectWithTag ("Player"))
		{
			player_trans= GameObject.FindGameObjectWithTag ("Player").transform;
			start_pos = player_trans.position - transform.InverseTransformDirection(Vector3.forward)*50;
			final_pos = player_trans.position + transform.InverseTransformDirection(Vector3.forward)*150;
			transform.position = start_pos;
			transform.LookAt(player_trans.position);
			if(GameObject.FindGameObjectWithTag ("interactive_sound") != null)
			{
				GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("play_request_air_support");
			}
			// Until make_runable sets can_move, Update returns early.
			Invoke ("make_runable",1.5f);
			Destroy (gameObject,8f);
		}
		else
		{
			Debug.Log("Player not found");
			Destroy (gameObject,8f);
		}
	}

	void Update () 
	{
		if(!can_move)
		{
			return;
		}
		if (player_trans != null) 
		{
			transform.position = Vector3.MoveTowards (transform.position, final_pos, 120f * Time.deltaTime);
			if(call_destruction == false)
			{
				// Setting the flag before starting the coroutine makes the enemy pass run once per
				// strike.
				call_destruction = true;
				StartCoroutine (destroy_all_enemies());
			}
		}
	}

	public void make_runable()
	{
		can_move = true;
	}
	public IEnumerator destroy_all_enemies()
	{
		GameObject[] enemy_soldiers = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		if (enemy_soldiers.Length > 0) 
		{
			foreach (GameObject enemy_obj in enemy_soldiers) 
			{
				
				// Enemies destroyed during the 0.1 s waits compare equal to null in the array
				// gathered at the start, so they are skipped.
				if (enemy_obj != null) 
				{
					enemy_obj.SendMessage ("die_with_air_strike", SendMessageOptions.DontRequireReceiver);
				}
				yield return new WaitForSeconds (0.1f);
			}

		}
		GameObject[] enemy_infantry = GameObject.FindGameObjectsWithTag ("Enemy");
		if(enemy_infantry.Length > 0)
		{
			foreach(GameObject enemy_obj in enemy_infantry)
			{
			}
		}
	}
}
