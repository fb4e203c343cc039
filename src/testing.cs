/*
 * Once allow_rotate arrives, turns the object 100 degrees around y every frame until
 * disallow_rotate; the step is per frame, not scaled by time.
 */
using UnityEngine;
using System.Collections;

public class testing : MonoBehaviour {
	bool can_rotate;
	public GameObject obj;
	private float y_pos;
	// Use this for initialization
	void Start () {
		StartCoroutine (create_obj ());
	}

	IEnumerator create_obj(){
		yield return new WaitForSeconds (3f);
	}

	// Update is called once per frame
	void Update () {
		if (can_rotate) {
			rotate ();
		}
	}

	public void rotate(){
		transform.Rotate (0, 100, 0);
	}

	public void allow_rotate(){
		can_rotate = true;
	}

	public void disallow_rotate(){
		can_rotate = false;
	}
}
