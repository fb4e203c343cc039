/*
 * Snaps a vertical button list in a scroll panel. Each frame it measures every button's vertical
 * distance from the center marker and records the nearest. While no drag is active, it eases the
 * panel back once it has scrolled past the first or last button. StartDrag and EndDrag switch that
 * easing off and on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectSnap_vertical : MonoBehaviour {
	
	public RectTransform panel;
	public Button[] bttn;
	public RectTransform center;
	
	public float[] distance;
	public float[] distReposition;
	
	private bool dragging = false;
	private int bttnDistance;
	private int minButtonNum;
	private int bttnLength;
	
	// Use this for initialization
	void Start () {
		bttnLength = bttn.Length;
		distance = new float[bttnLength];
		distReposition = new float[bttnLength];
		
		// Spacing between the first two buttons, so at least two are required; anchored y values 0
		// and -120 give 120.
		bttnDistance = (int)Mathf.Abs (bttn[1].GetComponent<RectTransform>().anchoredPosition.y
		                               - bttn[0].GetComponent<RectTransform>().anchoredPosition.y);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		for (int i =0 ; i < bttn.Length; i ++) 
		{
			distReposition[i] = center.GetComponent<RectTransform>().position.y - bttn [i].GetComponent<RectTransform>().position.y;
			distance[i] = Mathf.Abs( distReposition[i]);
			
		}
		float minDistance = Mathf.Min (distance);
		for (int a =0; a < bttn.Length; a++) 
		{
			// On a tie for the minimum, the loop keeps overwriting, so the last matching index is
			// kept.
			if(minDistance == distance[a])
			{
				minButtonNum = a;
			}
		}
		
		if (!dragging) 
		{
			if(panel.anchoredPosition.y < bttn[0].GetComponent<RectTransform>().anchoredPosition.y )
			{
				LerpToBttn (-bttn [0].GetComponent<RectTransform>().anchoredPosition.y );
			}
			else 
				if(panel.anchoredPosition.y > -bttn[bttn.Length-1].GetComponent<RectTransform>().anchoredPosition.y )
			{
				LerpToBttn (-bttn [bttn.Length-1].GetComponent<RectTransform>().anchoredPosition.y );
			}
		}
	}
	
	void LerpToBttn (float position)
	{
		// Each frame covers a fraction deltaTime×15 of the remaining gap; at 60 fps that is 0.25,
		// so a 100-unit gap shrinks to 75.
		float newY = Mathf.Lerp (panel.anchoredPosition.y, position, Time.deltaTime * 15f);
		Vector2 newPosition = new Vector2 (panel.anchoredPosition.x, newY);
		
		panel.anchoredPosition = newPosition;
	}
	
	public void StartDrag ()
	{ 
		dragging = true;
	}
	
	public void EndDrag ()
	{
		dragging = false;
	}
}
