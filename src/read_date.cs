using UnityEngine;

/// <summary>
/// Reads the device's date: dev_release is true once it is on or after the release date set in
/// the scene (yyyy-MM-dd).
/// </summary>
public class read_date : MonoBehaviour {

	public static bool dev_release;

	public string release_date = "2026-01-01";

	void Awake () {
		dev_release = System.DateTime.Now.Date >= System.DateTime.ParseExact (release_date, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
	}
}
