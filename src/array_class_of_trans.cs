using UnityEngine;

public class array_class_of_trans : MonoBehaviour {

	/// <summary>
	/// An Inspector-filled array; this component has no logic of its own.
	/// </summary>
	public class_of_trans[] class_of_trans_array;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
