using UnityEngine;

/// <summary>
/// Shares the game's store page by opening a share address.
/// </summary>
public class Share : MonoBehaviour {

	public void share_game () {
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString (links.rate_us_link));
	}
}
