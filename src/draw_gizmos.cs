/*
 * In the editor, draws a sphere of radius 0.4 at this object's position in a configurable color.
 */
using UnityEngine;

public class draw_gizmos : MonoBehaviour {

	public Color color=Color.white;

	void OnDrawGizmos(){
		Gizmos.color = color;
		Gizmos.DrawSphere (this.transform.position, 0.4f);
	}
}
