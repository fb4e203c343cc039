/*
 * Opens the store page for a given app id: the Play Store on Android and Windows, the App Store on
 * iPhone, and nothing on other platforms.
 */
using UnityEngine;

public class open_adv_games : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	public void open_link(string pkg_id){
		
		if (Application.platform == RuntimePlatform.Android || Application.platform==RuntimePlatform.WindowsEditor || Application.platform==RuntimePlatform.WindowsPlayer) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=" +pkg_id);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL ("itms-apps://itunes.apple.com/app/id" +pkg_id);
		}

	}
}
