/*
 * Pins down the rules that the menu and game scenes rely on: mission and level locks, weapon
 * wrap-around, upgrade and purchase limits, round scoring, and the order of prompts on exit and
 * after a round. It also covers the win check, the loading hold, store payment, click errors and
 * the round timer. Game scenes open with start("1"). Values set on game_data.Instance and on
 * GameManager before or during a run carry into the loaded scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class rule_tests : game_test {

	/// <summary>
	/// Each row is an unlocked-level count with what the selection screen must show. The rows put
	/// twenty levels in a mission, so 20 opens mission 2, and 40 opens mission 3 with mission 2
	/// shown open.
	/// </summary>
	[Theory]
	[InlineData (19, "mission_1", "mission_2_locked", "level_19", "level_20_locked")]
	[InlineData (20, "mission_2", "mission_3_locked", "level_20", "level_1")]
	[InlineData (40, "mission_3", "mission_2", "level_20", "level_1")]
	public void mission_and_level_locks (int levels_unlocked, string mission, string next_mission, string last_open, string first) {
		PlayerPrefs.SetInt ("levels_unlocked", levels_unlocked);
		start ();
		run ("click Canvas play_btn_presssed");
		Assert.True (shown (mission) && shown (next_mission) && shown (last_open) && shown (first));
		// Neither the current mission nor its last open level may also show a locked copy.
		Assert.False (shown (mission + "_locked") || shown (last_open + "_locked"));
	}

	[Fact]
	public void weapon_cycle_wraps_both_ways () {
		start ();
		pick_level ();
		// With two weapons, previous from the first wraps to the second, and next wraps back.
		run ("click Weapon_Selection prev_weapon_btn_click");
		Assert.True (shown ("gun_2") && shown ("character_2"));
		run ("click Weapon_Selection next_weapon_btn_click");
		Assert.True (shown ("gun_1") && shown ("character_1"));
		// Stepping through run_away_previous with different arguments still keeps to the
		// two-weapon wrap.
		run ("click character_1 run_away_previous 0");
		Assert.True (shown ("gun_2") && shown ("character_2"));
		run ("click character_2 run_away_previous 1", "click character_1 run_away_previous 7");
		Assert.True (shown ("gun_1") && shown ("character_1"));
		// A stored selection of 0 still reopens the level on the first weapon, and next then moves
		// to the second.
		PlayerPrefs.SetInt ("character_sel_1", 0);
		run ("click Weapon_Selection back_pressed", "click Canvas level_btn_pressed 1");
		Assert.True (shown ("gun_1") && shown ("character_1"));
		run ("click Weapon_Selection next_weapon_btn_click");
		Assert.True (shown ("gun_2") && shown ("character_2"));
	}

	[Fact]
	public void upgrade_price_index_and_final_level () {
		// Clip size 4 gives a price of 400, a bar of 0.8 and four blips. One more upgrade spends
		// 400 of 1000, leaving 600, and reaches size 5, which hides the upgrade button, blanks the
		// price and fills the bar.
		PlayerPrefs.SetInt ("weapon_1_clipsize", 4);
		PlayerPrefs.SetInt ("total_coins", 1000);
		start ();
		pick_level ();
		Assert.Equal ("400", text ("gun_1_upgrade_price"));
		Assert.Equal (0.8f, find ("gun_1_bar").GetComponent<Image> ().fillAmount, 3);
		Assert.True (shown ("gun_1_blip_4") && !shown ("gun_1_blip_5"));
		run ("click gun_1 upgrade_pressed");
		Assert.Equal (5, PlayerPrefs.GetInt ("weapon_1_clipsize"));
		Assert.Equal (600, PlayerPrefs.GetInt ("total_coins"));
		Assert.False (shown ("gun_1_upgrade"));
		Assert.Equal ("", text ("gun_1_upgrade_price"));
		Assert.Equal (1f, find ("gun_1_bar").GetComponent<Image> ().fillAmount, 3);
	}

	[Fact]
	public void too_few_coins_for_a_weapon_or_an_upgrade () {
		PlayerPrefs.SetInt ("total_coins", 50);
		start ();
		pick_level ();
		// With 50 coins the 100-coin upgrade only shows the warning and leaves the clip size at 1.
		run ("click gun_1 upgrade_pressed");
		Assert.True (shown ("not_enough_coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("weapon_1_clipsize"));
		// The failed buy keeps the gun locked and the coins at 50, and both characters stay
		// hidden.
		run ("click Weapon_Selection next_weapon_btn_click", "click Weapon_Selection buy_weapon gun_2_price");
		Assert.Equal (0, PlayerPrefs.GetInt ("weapons_unlocked_2"));
		Assert.Equal (50, PlayerPrefs.GetInt ("total_coins"));
		Assert.False (shown ("character_1") || shown ("character_2"));
	}

	[Fact]
	public void scores_on_a_first_clear_and_a_replay () {
		PlayerPrefs.SetInt ("levels_unlocked", 3);
		// level_no is set on the shared game_data before the game scene loads, which is how the
		// round knows its level.
		game_data.Instance.level_no = 3;
		start ("1");
		run ("click Canvas game_win_called");
		// Clearing level 3 for the first time pays 30 coins, unlocks level 4 and sets first_time.
		Assert.Equal ("30", text ("game_end_total_coins"));
		Assert.Equal (4, PlayerPrefs.GetInt ("levels_unlocked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("first_time"));
		game_data.Instance.level_no = 1;
		start ("1");
		// Replays of level 1 pay less: 6 coins after 2 seconds, then 3 after 40 seconds with 3
		// kills, and neither changes the unlock count of 4. The total is 30 + 6 + 3 = 39.
		run ("wait 2", "click Canvas game_win_called");
		Assert.Equal ("6", text ("game_end_total_coins"));
		start ("1");
		run ("wait 40", "click Canvas game_win_called");
		Assert.Equal ("3", text ("game_end_enemies_killed"));
		Assert.Equal ("3", text ("game_end_total_coins"));
		Assert.Equal (4, PlayerPrefs.GetInt ("levels_unlocked"));
		Assert.Equal (39, PlayerPrefs.GetInt ("total_coins"));
	}

	[Fact]
	public void rate_or_share_prompt_after_a_round () {
		start ("1");
		// The rate prompt comes first. Once rate_us_pressed is set, the share prompt takes its
		// place and the next call shows neither. With share_us_propmt set, two more calls show
		// nothing.
		run ("click Canvas check_is_heyzap_avail");
		Assert.True (shown ("rate_us_panel"));
		PlayerPrefs.SetInt ("rate_us_pressed", 1);
		run ("click Canvas check_is_heyzap_avail");
		Assert.True (shown ("share_us_panel") && !shown ("rate_us_panel"));
		run ("click Canvas check_is_heyzap_avail");
		Assert.False (shown ("share_us_panel") || shown ("rate_us_panel"));
		PlayerPrefs.SetInt ("share_us_propmt", 1);
		run ("click Canvas check_is_heyzap_avail", "click Canvas check_is_heyzap_avail");
		Assert.False (shown ("share_us_panel") || shown ("rate_us_panel"));
	}

	[Fact]
	public void exit_prompts_in_order () {
		// first_time at 1 puts an ad before the exit prompt, and -1 in yes_no_rate_us makes exit
		// ask whether to rate.
		PlayerPrefs.SetInt ("first_time", 1);
		PlayerPrefs.SetInt ("yes_no_rate_us", -1);
		start ();
		run ("click Canvas exit");
		Assert.Contains ("ad shown", printed ());
		Assert.True (shown ("want_to_rate"));
		// Answering yes stores 1 and moves on to the rate panel. After the rate link is used, exit
		// offers the share panel, and only closing that panel quits.
		run ("click Canvas yes_or_no 1");
		Assert.True (shown ("rate_us_panel") && !shown ("want_to_rate"));
		Assert.Equal (1, PlayerPrefs.GetInt ("yes_no_rate_us"));
		run ("click Canvas rate_us_main_menu", "click Canvas exit");
		Assert.True (shown ("share_panel"));
		Assert.False (EngineHost.QuitRequested);
		run ("click Canvas close_share_btn");
		Assert.True (EngineHost.QuitRequested);

		// Prefs are wiped before the reset so the second half starts fresh; answering no there
		// stores 0 and quits at once.
		PlayerPrefs.DeleteAll ();
		EngineHost.Reset ();
		PlayerPrefs.SetInt ("yes_no_rate_us", -1);
		start ();
		run ("click Canvas exit", "click Canvas yes_or_no 0");
		Assert.Equal (0, PlayerPrefs.GetInt ("yes_no_rate_us"));
		Assert.True (EngineHost.QuitRequested);
	}

	[Fact]
	public void win_needs_waves_done_and_no_enemy () {
		start ("1");
		// A win needs both finished waves and no enemies left. Either one alone keeps the controls
		// up and the success panel hidden, and once both hold the win lands within 0.1 seconds.
		GameManager.waves_completed = true;
		run ("wait 4");
		Assert.True (shown ("controls"));
		GameManager.waves_completed = false;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy"))
			Object.Destroy (enemy);
		run ("wait 4");
		Assert.True (shown ("controls"));
		Assert.False (shown ("level_success_panel"));
		GameManager.waves_completed = true;
		run ("wait 0.1");
		Assert.False (shown ("controls"));
	}

	[Fact]
	public void loading_holds_at_99_percent_until_done () {
		start ();
		pick_level ();
		run ("click Weapon_Selection next_pressed");
		// Steps in 0.03-second frames until the label reaches 99%.
		while (text ("percentage_loaded") != "99%")
			run ("wait 0.03");
		// For 14 more frames the scene stays put, the label reads 99% and the bar sits at 0.98;
		// the frame after that loads scene 1.
		for (int frame = 1; frame < 15; frame++) {
			run ("wait 0.03");
			Assert.Equal ("main_menu", scene ());
			Assert.Equal ("99%", text ("percentage_loaded"));
			Assert.Equal (0.98f, find ("loading_bar").GetComponent<Image> ().fillAmount);
		}
		run ("wait 0.03");
		Assert.Equal ("1", scene ());
	}

	[Fact]
	public void the_store_adds_coins_and_removes_ads_only_when_paid () {
		PlayerPrefs.SetInt ("total_coins", 40);
		PlayerPrefs.SetInt ("first_time", 1);
		start ();
		// The first buy goes unpaid and leaves 40 coins. Once the stub is set to pay, pack three
		// adds 2500, for 2540.
		run ("click Canvas nec_open", "click nec_panel buy_coins_pack_three");
		Assert.Equal (40, PlayerPrefs.GetInt ("total_coins"));
		Billing.Store.paid = true;
		run ("click nec_panel buy_coins_pack_three");
		Assert.Equal (2540, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal ("2540", text ("coins_count"));
		// Paying for remove_ads stops the ad that the settings would otherwise show with
		// first_time at 1.
		run ("click nec_panel remove_ads");
		printed ();
		run ("click nec_panel ok_pressed", "click Canvas setting_btn_pressed");
		Assert.DoesNotContain ("ad shown", printed ());
	}

	[Fact]
	public void click_says_what_it_cannot_do () {
		start ();
		// Each bad click prints its reason and changes nothing, so the main menu panel is still
		// up.
		run ("click nobody play_btn_presssed", "click Canvas fly", "click Weapon_Selection next_pressed");
		string said = printed ();
		Assert.Contains ("no object nobody", said);
		Assert.Contains ("Canvas has no method fly", said);
		Assert.Contains ("Weapon_Selection is hidden", said);
		Assert.True (shown ("main_menu_panel"));
	}

	[Fact]
	public void timer_shows_whole_seconds_gone () {
		start ("1");
		// The timer counts whole seconds gone, so at 0.5 seconds it still reads 00:00.
		run ("wait 0.5");
		Assert.Equal ("00:00", text ("time_remain_text"));
		// This brings the clock to 59.8 seconds, so the next nine frames cross the minute and each
		// read may show 00:59 or 01:00.
		run ("wait 59.3");
		for (int frame = 0; frame < 9; frame++) {
			run ("wait 0.03");
			Assert.Matches ("^00:59$|^01:00$", text ("time_remain_text"));
		}
	}

	[Fact]
	public void next_after_level_21_goes_to_the_main_menu () {
		// After a win on level 21, next goes back to the main menu rather than to another level;
		// level_no stays at 21, and the scene does not change a second later.
		game_data.Instance.level_no = 21;
		start ("1");
		run ("click Canvas game_win_called", "click Canvas next_btn_pressed", "wait 1");
		Assert.Equal ("main_menu", scene ());
		Assert.Equal (21, game_data.Instance.level_no);
		run ("wait 1");
		Assert.Equal ("main_menu", scene ());
	}
}
