/*
 * Holds per-level settings for a scene, and on Awake moves the object tagged Player to the
 * configured start transform before any Start runs.
 */
using UnityEngine;

public class array_start_pos : MonoBehaviour {
	
	public Transform[] array_enemy_pos;
	public int[] level_elements;
	public Transform player_start_pos;
	public bool should_not_fog;
	public float total_time;
	public Vector3 rot_x_limits = new Vector3 (-360f, 360f, 0);
	public Vector3 rot_y_limits = new Vector3 (-360f, 360f, 0);

	public Vector2 speed_of_bird = new Vector2 (3.5f,5f);

	public float speed_of_chasing = 4f;

	private void Awake () {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		// Requires a Player-tagged object in the scene and an assigned player_start_pos.
		player.transform.position = player_start_pos.position;
	}

	// Use this for initialization
	void Start () {
	}
}
