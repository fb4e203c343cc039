using UnityEngine;

public class look_at_player : MonoBehaviour {

	Transform player;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		Quaternion _lookRotation=Quaternion.LookRotation (player.position- transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, 0.1f);
	}
}
