/*
 * Drives the main menu through the test host, one job per test. Each test seeds PlayerPrefs, calls
 * start to load a scene, and replays clicks and waits through run. It then reads back what is
 * shown, label text, saved prefs and the printed log. Prefs set before start are what the menu
 * reads as it opens, so seeding has to come first. pick_level is the shared shortcut from the menu
 * to the weapon screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the main menu, one test each.</summary>
public class main_menu_tests : game_test {

	[Fact]
	public void open_the_game () {
		// Seeded before start because the menu reads the coin total as it opens, and the label
		// must echo it unchanged.
		PlayerPrefs.SetInt ("total_coins", 250);
		start ();
		Assert.Equal ("250", text ("coins_text"));
		Assert.True (shown ("main_menu_panel") && shown ("adv_panel"));
		// A first launch leaves yes_no_rate_us at 1 and first_time at 0; the -1 default tells a
		// missing key apart from a stored 0.
		Assert.Equal (1, PlayerPrefs.GetInt ("yes_no_rate_us"));
		Assert.Equal (0, PlayerPrefs.GetInt ("first_time", -1));
	}

	[Fact]
	public void play_opens_the_level_selection () {
		start ();
		run ("click Canvas play_btn_presssed");
		Assert.True (shown ("level_selection_panel") && shown ("mission_1") && shown ("level_1") && shown ("level_2_locked"));
		// On fresh prefs only the first mission and level are open, so level 2 shows its locked
		// copy and the close button stays hidden.
		Assert.False (shown ("main_menu_panel") || shown ("close_btn") || shown ("mission_2") || shown ("level_2"));
		// Going back and then continuing from the title lands on the level selection again, not on
		// the main menu panel.
		run ("click Canvas back_of_level_selection_pressed", "click Canvas continue_main_menu_title_pressed");
		Assert.True (shown ("level_selection_panel"));
		Assert.False (shown ("main_menu_panel"));
	}

	[Fact]
	public void pick_a_level () {
		// With first_time at 1, picking a level shows an ad, which is checked through the printed
		// log.
		PlayerPrefs.SetInt ("first_time", 1);
		PlayerPrefs.SetInt ("total_coins", 70);
		start ();
		pick_level (3);
		Assert.Equal (3, game_data.Instance.level_no);
		Assert.Contains ("ad shown", printed ());
		Assert.True (shown ("Weapon_Selection") && shown ("gun_1_unlocked") && shown ("character_1"));
		Assert.False (shown ("level_selection_panel") || shown ("gun_2") || shown ("character_2"));
		// The weapon screen repeats the coin total, here 70.
		Assert.Equal ("70", text ("weapon_coins_text"));
	}

	[Fact]
	public void browse_weapons () {
		start ();
		pick_level ();
		run ("click Weapon_Selection next_weapon_btn_click");
		Assert.True (shown ("gun_2") && shown ("gun_2_locked") && shown ("character_2"));
		Assert.False (shown ("gun_1") || shown ("character_1"));
		// Half a second into the run-away the second character is still up; by 1.5 seconds the
		// first weapon and character are back.
		run ("click character_2 run_away_previous", "wait 0.5");
		Assert.True (shown ("character_2"));
		run ("wait 1");
		Assert.True (shown ("gun_1") && shown ("character_1"));
		Assert.False (shown ("character_2"));
		string said = printed ();
		// The test expects the landing line for the first character exactly once, so coming back
		// to it must not print it again.
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (said, "play land on character_1"));
		Assert.Contains ("play land on character_2", said);
	}

	[Fact]
	public void buy_a_weapon () {
		PlayerPrefs.SetInt ("total_coins", 1500);
		start ();
		pick_level ();
		// Starting from 1500 coins and ending at 500 means the second gun costs 1000.
		run ("click Weapon_Selection next_weapon_btn_click", "click Weapon_Selection buy_weapon gun_2_price");
		Assert.Equal (1, PlayerPrefs.GetInt ("weapons_unlocked_2"));
		// Buying also selects the new weapon, so its character becomes the current one.
		Assert.Equal (2, game_data.Instance.get_ist_character_no ());
		Assert.Equal (500, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal ("500", text ("weapon_coins_text"));
		Assert.True (shown ("gun_2_unlocked") && shown ("character_2"));
		Assert.False (shown ("gun_2_locked"));
	}

	[Fact]
	public void upgrade_a_weapon () {
		PlayerPrefs.SetInt ("total_coins", 1000);
		start ();
		pick_level ();
		// Price and bar follow clip size. At the default size 1 the price reads 100. One upgrade
		// takes the size to 2, fills the bar to 0.4, raises the price to 200 and drops 1000 coins
		// to 900.
		Assert.Equal ("100", text ("gun_1_upgrade_price"));
		run ("click gun_1 upgrade_pressed");
		Assert.Equal (0.4f, find ("gun_1_bar").GetComponent<Image> ().fillAmount, 3);
		Assert.Equal ("200", text ("gun_1_upgrade_price"));
		Assert.Equal ("900", text ("weapon_coins_text"));
		Assert.False (shown ("gun_1_blip_2"));
		// The second blip appears only after leaving and returning, so the blips refresh when the
		// weapon is shown, not on the upgrade click.
		run ("click Weapon_Selection next_weapon_btn_click", "click Weapon_Selection prev_weapon_btn_click");
		Assert.True (shown ("gun_1_blip_2"));
		Assert.False (shown ("gun_1_blip_3"));
	}

	[Fact]
	public void start_the_level () {
		start ();
		pick_level ();
		run ("click Weapon_Selection next_pressed");
		Assert.True (shown ("loading_panel"));
		Assert.False (shown ("Weapon_Selection") || shown ("character_1"));
		// The loading text is checked part way in, before the scene switch that comes after about
		// a second.
		run ("wait 0.3");
		Assert.StartsWith ("LOADING", text ("loading_string"));
		Assert.EndsWith ("%", text ("percentage_loaded"));
		run ("wait 1");
		Assert.Equal ("1", scene ());
		Assert.True (shown ("player") && shown ("ingame_panel"));
		// Once scene 1 has loaded the menu objects are gone, so find returns null.
		Assert.Null (find ("main_menu_panel"));
	}

	[Fact]
	public void music_and_sound () {
		start ();
		run ("click Canvas setting_btn_pressed", "click Canvas music_clicked music_btn");
		// A stored "yes" goes with the music source muted and the button on its off sprite, while
		// sound stays unmuted.
		Assert.Equal ("yes", PlayerPrefs.GetString ("Music"));
		Assert.Equal ("music_btn_off", find ("music_btn").GetComponent<Image> ().sprite.name);
		Assert.True (find ("music").GetComponent<AudioSource> ().mute);
		Assert.False (find ("sound").GetComponent<AudioSource> ().mute);
		run ("click Canvas sound_clicked sound_btn", "click Canvas music_clicked music_btn");
		Assert.Equal ("no", PlayerPrefs.GetString ("Music"));
		Assert.Equal ("music_btn_on", find ("music_btn").GetComponent<Image> ().sprite.name);
		Assert.Equal ("sound_btn_off", find ("sound_btn").GetComponent<Image> ().sprite.name);
		Assert.False (find ("music").GetComponent<AudioSource> ().mute);
		Assert.True (find ("sound").GetComponent<AudioSource> ().mute);
		// Reset restarts the engine but keeps the prefs written above, so the reloaded settings
		// show the same button sprites.
		EngineHost.Reset ();
		start ();
		run ("click Canvas setting_btn_pressed");
		Assert.Equal ("music_btn_on", find ("music_btn").GetComponent<Image> ().sprite.name);
		Assert.Equal ("sound_btn_off", find ("sound_btn").GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void settings_open_and_close () {
		start ();
		run ("click Canvas setting_btn_pressed");
		Assert.True (shown ("setting_menu_panel"));
		run ("click Canvas back_of_settings_pressed");
		Assert.False (shown ("setting_menu_panel"));
		Assert.True (shown ("adv_panel"));
		pick_level ();
		// Opening the shop from the settings and pressing ok still leaves the character hidden.
		// Only leaving the settings brings it back, and the ad panel stays off on the weapon
		// screen.
		run ("click Canvas setting_btn_pressed", "click Canvas nec_open", "click nec_panel ok_pressed");
		Assert.False (shown ("character_1"));
		run ("click Canvas back_of_settings_pressed");
		Assert.True (shown ("character_1"));
		Assert.False (shown ("adv_panel"));
	}

	[Fact]
	public void coin_shop () {
		PlayerPrefs.SetInt ("total_coins", 40);
		PlayerPrefs.SetInt ("air_strike_count", 4);
		PlayerPrefs.SetInt ("medic_pack_count", 2);
		start ();
		pick_level ();
		run ("click Canvas nec_open");
		Assert.True (shown ("nec_panel"));
		Assert.False (shown ("character_1"));
		Assert.Equal ("2500", text ("pack_3_coins"));
		// Prices and pack sizes are fixed labels read straight from the shop panel.
		Assert.Equal ("$3.99", text ("pack_3_price"));
		Assert.Equal ("200", text ("air_strike_offer_price"));
		Assert.Equal (new[] { "40", "4", "2" }, new[] { text ("coins_count"), text ("airstrike_count"), text ("medic_count") });
		// The log is read and discarded so the next check covers only the two purchase clicks.
		printed ();
		run ("click nec_panel buy_coins_pack_one", "click nec_panel buy_coins_pack_fifth");
		// The store stub refuses payment here, so the buy line is followed by the refusal and the
		// coins stay at 40. Carriage returns are stripped so the two lines match under either line
		// ending.
		Assert.Contains ("store: buy cash_pack_1\nstore: not paid\n", printed ().Replace ("\r", ""));
		Assert.Equal (40, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal ("40", text ("coins_count"));
		run ("click nec_panel ok_pressed");
		Assert.False (shown ("nec_panel"));
		Assert.True (shown ("character_1"));
	}

	[Fact]
	public void remove_ads_stays_unpaid () {
		PlayerPrefs.SetInt ("first_time", 1);
		start ();
		// Both remove-ads buttons reach the store, but without payment the next settings visit
		// still shows an ad.
		run ("click Canvas remove_adds", "click Canvas no_ads");
		string said = printed ();
		Assert.Contains ("store: buy remove_ads", said);
		Assert.DoesNotContain ("store: paid", said);
		run ("click Canvas setting_btn_pressed");
		Assert.Contains ("ad shown", printed ());
	}

	[Fact]
	public void rate_more_games_and_share_open_their_addresses () {
		start ();
		run ("click Canvas rate_us_main_menu", "click Canvas more_game_pressed", "click more_games_panel open_link com.other.game", "click Canvas simple_share");
		string said = printed ();
		Assert.Contains ("OpenURL " + links.rate_us_link, said);
		Assert.Contains ("OpenURL " + links.more_games_link, said);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.other.game", said);
		// The share message carries the rate link percent-escaped.
		Assert.Contains (System.Uri.EscapeDataString (links.rate_us_link), said);
		// Opening the rate link also records that it was pressed.
		Assert.Equal (1, PlayerPrefs.GetInt ("rate_us_pressed"));
	}

	[Fact]
	public void exit_prompts_then_quits () {
		start ();
		run ("click Canvas exit");
		// A first start leaves yes_no_rate_us at 1, so exit skips the question and opens the rate
		// panel; the game quits only when that panel is closed.
		Assert.True (shown ("rate_us_panel"));
		Assert.False (EngineHost.QuitRequested);
		run ("click Canvas close_btn_rate_us");
		Assert.True (EngineHost.QuitRequested);
	}

	[Fact]
	public void menu_effects () {
		start ();
		// The title animation starts on open, and both the title and the banner are hidden after
		// 1.2 seconds.
		Assert.Contains ("animate fired_anim_1 on title_anim", printed ());
		Assert.True (shown ("title_anim") && shown ("slide_in_banner"));
		run ("wait 1.2");
		Assert.False (shown ("title_anim") || shown ("slide_in_banner"));
		// Whichever more-games tile is up is remembered, and a trip to the level selection and
		// back swaps it for the other one.
		string game_shown = shown ("more_game_1") ? "more_game_1" : "more_game_2";
		run ("click Canvas play_btn_presssed", "click Canvas back_of_level_selection_pressed");
		Assert.False (shown (game_shown));
		Assert.True (shown ("more_game_1") || shown ("more_game_2"));
		run ("click Canvas exit");
		Assert.False (shown ("rate_us_buttons"));
		// The rate panel grows from under half size to full within a second, and its buttons show
		// only after that.
		Assert.True (find ("rate_us_panel").transform.localScale.x < 0.5f);
		run ("wait 1");
		Assert.True (shown ("rate_us_buttons"));
		Assert.Equal (1f, find ("rate_us_panel").transform.localScale.x, 2);
		// Setting -1 makes the next exit ask first, so the want_to_rate fade can be clicked.
		PlayerPrefs.SetInt ("yes_no_rate_us", -1);
		run ("click Canvas exit", "click want_to_rate fade_in");
		Assert.Contains ("animate fade_in on want_to_rate", printed ());
		pick_level ();
		run ("click Weapon_Selection next_pressed");
		// The loading icon spins, so its rotation changes within 0.1 seconds.
		Quaternion before = find ("loading_icon").transform.rotation;
		run ("wait 0.1");
		Assert.NotEqual (before, find ("loading_icon").transform.rotation);
		// The tip label holds one of the texts listed on its show_random_texts component.
		Assert.Contains (text ("tip"), find ("tip").GetComponent<show_random_texts> ().texts);
	}
}
