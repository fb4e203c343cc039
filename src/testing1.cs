/*
 * While can_vibrate is set, moves the object back and forth along x between 3 units left and 3
 * units right of its start, at 10 units per second.
 */
using UnityEngine;

public class testing1 : MonoBehaviour {

	float intial_x;
	float start_x;
	float final_x;
	bool flag_reached=false;
	Vector3 start;
	Vector3 end;
	public bool can_vibrate;
	// Use this for initialization
	void Start () {

		intial_x = transform.position.x;
		start_x = intial_x - 3;
		final_x = intial_x + 3;
		start=new Vector3 (start_x, transform.position.y, transform.position.z);
		end = new Vector3 (final_x, transform.position.y, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		if (can_vibrate) {
			vibrate ();
		}
	}

	public void vibrate(){
		// The first leg runs right from the centre; reaching final_x points end at start_x and
		// sets flag_reached, and reaching start_x points it back. Exact equality works because
		// MoveTowards lands exactly on the target.
		transform.position = Vector3.MoveTowards (transform.position, end, 10 * Time.deltaTime);

		if (transform.position.x == final_x && !flag_reached) {
			flag_reached = true;
			start = new Vector3 (final_x, transform.position.y, transform.position.z);
				end=new Vector3 (start_x, transform.position.y, transform.position.z);
		}
		if (flag_reached) {
			if (transform.position.x == start_x) {
				flag_reached = false;
				start=new Vector3 (start_x, transform.position.y, transform.position.z);
				end = new Vector3 (final_x, transform.position.y, transform.position.z);
			}
		}
	}

	public void allow_vibrate(){
		can_vibrate = true;
	}

	public void disallow_vib(){
		can_vibrate = false;
	}
}
