using UnityEngine;

/// <summary>
/// Takes change_tex from texture_no: shows textures[no] on this object.
/// </summary>
public class change_texture : MonoBehaviour {

	public Texture[] textures;

	void change_tex (int no) {
		GetComponent<Renderer> ().material.mainTexture = textures [no];
	}
}
