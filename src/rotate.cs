/*
 * Spins the object continuously around one axis, chosen by a string, at speed degrees per second.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
	public string rotate_along="y";
	public float speed = 10f;
	// Use this for initialization

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Accepted values are y, x, z, -z and -x; there is no -y, and any other value prints a
		// message every frame instead of rotating.
		if (rotate_along == "y") {
			transform.Rotate (0, speed * Time.deltaTime, 0);
		} else if (rotate_along == "x") {
			transform.Rotate (speed * Time.deltaTime, 0, 0);
		} else if (rotate_along == "z") {
			transform.Rotate (0, 0, speed * Time.deltaTime);
		} else if (rotate_along == "-z") {
			transform.Rotate (0, 0, -speed * Time.deltaTime);
		} else if (rotate_along == "-x") {
			transform.Rotate (-speed * Time.deltaTime, 0, 0);
		} else {
			
			print ("please! check your cordinate for rotating for "+gameObject.name);
		}
	}
}
