using UnityEngine;

public class destroy_after : MonoBehaviour {

	public int destroy_time=2;

	// Use this for initialization
	void Start () {
		Object.Destroy (this.gameObject, destroy_time);
	}
}
