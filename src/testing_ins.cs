/*
 * Every 3 seconds, spawns obj at this object's x and z, starting at y -1.39 and raising that
 * height by 1 for each spawn.
 */
using UnityEngine;
using System.Collections;

public class testing_ins : MonoBehaviour {
	public GameObject obj;
	private float y_pos=-1.39f;
	// Use this for initialization
	void Start () {
		StartCoroutine (create_obj ());
	}

	IEnumerator create_obj(){
		yield return new WaitForSeconds (3f);
		Instantiate (obj, new Vector3 (transform.position.x, y_pos, transform.position.z), Quaternion.identity);
		y_pos += 1;
		StartCoroutine (create_obj ());
	}
}
