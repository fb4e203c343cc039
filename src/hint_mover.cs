/*
 * Flies this object toward the enemy given to get_enemy_obj at 25 units per second while spinning
 * it on x, and destroys it on arrival or when the target is gone.
 */
using UnityEngine;

public class hint_mover : MonoBehaviour {

	GameObject enemy_player;

	float speed = 25f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// This also fires if get_enemy_obj was not called before the first Update.
		if (enemy_player == null) {
			Destroy (gameObject);
			return;
		}

		transform.position = Vector3.MoveTowards (transform.position, enemy_player.transform.position, speed* Time.deltaTime);

		transform.Rotate (100 * Time.deltaTime, 0, 0);

		if (transform.position == enemy_player.transform.position) {
			Destroy(gameObject);
		}
	}

	public void get_enemy_obj(GameObject enemy_to_reach){
		enemy_player = enemy_to_reach;
	}
}
