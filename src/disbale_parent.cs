using UnityEngine;

public class disbale_parent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.transform.parent = null;
	}
}
