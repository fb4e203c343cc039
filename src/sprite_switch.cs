/*
 * Sets a UI Image to image_2 when a PlayerPrefs key holds "yes" and to image_1 otherwise, which
 * includes a missing key. Start checks "Music", then "Sound" for sound buttons. sprite_swap and
 * sprite_swap2 reread those keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class sprite_switch : MonoBehaviour {

	public Sprite image_1;
	public Sprite image_2;
	public bool is_sound_btn;
	Image image_com;
	SpriteRenderer spriteRenderer;
	void Start () 
	{
		image_com = gameObject.GetComponent<Image>();
		if (PlayerPrefs.GetString ("Music") == "yes") 
		{
			image_com.sprite = image_2;
		}
		else 
		{
			image_com.sprite = image_1;
		}
		if (is_sound_btn)
		{
			sprite_swap2 ();
		}
	}
	
	public void sprite_swap () 
	{
		if (PlayerPrefs.GetString ("Music") == "yes") 
		{
			image_com.sprite = image_2;
		}
		else 
		{
			image_com.sprite = image_1;
		}
		
	}
	public void sprite_swap2 () 
	{
		if (PlayerPrefs.GetString ("Sound") == "yes") 
		{
			image_com.sprite = image_2;
		}
		else 
		{
			image_com.sprite = image_1;
		}
		
	}
}
