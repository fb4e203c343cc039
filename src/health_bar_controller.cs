/*
 * Shows health on a 0 to 100 scale by shrinking a foreground bar horizontally and sliding it left
 * as health drops.
 */
using UnityEngine;

using UnityEngine.UI;

public class health_bar_controller : MonoBehaviour {

	private Image fg_image_bar;

	public GameObject fg_object;

	void Awake(){
		fg_image_bar = gameObject.GetComponent<Image> ();
	}

	public void change_health(int health_value){
		
		float potential_fillamount = (float)health_value / 100;
		potential_fillamount = Mathf.Clamp01 (potential_fillamount);

		// The offset is -(1 - fill) * 1.5; health 70 gives a fill of 0.7, a width scale of 0.7 and
		// x = -0.45.
		float fg_bar_lerp_x = (1 - potential_fillamount);
		fg_bar_lerp_x += (fg_bar_lerp_x * 0.5f);
		fg_bar_lerp_x *= -1;
		fg_object.transform.localScale= new Vector3 (potential_fillamount, 1, 1);
		fg_object.transform.localPosition=new Vector3(fg_bar_lerp_x,0,0);
	}
}
