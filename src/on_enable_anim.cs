/*
 * Each time the object is enabled, cross-fades to the named animation clip and deactivates the
 * object once that clip's length has passed.
 */
using UnityEngine;
using System.Collections;

public class on_enable_anim : MonoBehaviour {

	private Animation anim;

	public string anim_name="fired_anim_1";
	// Use this for initialization
	void Awake () {
		anim = gameObject.GetComponent<Animation> ();
	}

	void OnEnable(){
		anim.CrossFade(anim_name);
		StartCoroutine (wait_for_animation (anim [anim_name].length));

	}
	public IEnumerator wait_for_animation(float length){
		yield return new WaitForSeconds (length);
		gameObject.SetActive (false);
	}
}
