/*
 * Shows an ad unless the ads_removed preference is 1. After a successful Billing.Store.Buy, it
 * either sets that preference or adds coins to total_coins.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The object tagged ads_obj: shows the ads and buys from the app store (remove ads, the coin
/// packs of the shop).
/// </summary>
public class ads_manager : MonoBehaviour {

	public string remove_ads_product = "remove_ads";

	int[] pack_coins;

	GameObject callback_obj;

	void start_ad () {
		if (PlayerPrefs.GetInt ("ads_removed") == 1)
			return;
		Advertisement.Show ();
	}

	void buy_remove_ads () {
		if (Billing.Store.Buy (remove_ads_product))
			PlayerPrefs.SetInt ("ads_removed", 1);
	}

	void get_values_of_coins () {
		nec_selection shop = FindObjectOfType (typeof(nec_selection)) as nec_selection;
		if (shop != null)
			pack_coins = shop.coins_count;
	}

	void get_callback_gameobject (GameObject obj) {
		callback_obj = obj;
	}

	void buy_cash_pack_1 () { buy_cash_pack (1); }
	void buy_cash_pack_2 () { buy_cash_pack (2); }
	void buy_cash_pack_3 () { buy_cash_pack (3); }
	void buy_cash_pack_4 () { buy_cash_pack (4); }
	void buy_cash_pack_5 () { buy_cash_pack (5); }

	void buy_cash_pack (int pack_no) {
		if (!Billing.Store.Buy ("cash_pack_" + pack_no))
			return;
		// pack_coins is filled only by get_values_of_coins, from the shop's coins_count. Pack n
		// credits element n - 1, so pack 3 adds 2500 in the main menu scene; callback_obj, if set,
		// then gets show_val.
		PlayerPrefs.SetInt ("total_coins", PlayerPrefs.GetInt ("total_coins") + pack_coins [pack_no - 1]);
		if (callback_obj != null)
			callback_obj.SendMessage ("show_val");
	}
}
