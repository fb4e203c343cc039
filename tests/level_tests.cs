/*
 * Plays level scene 1 through the example's click and wait commands, one job per test: the
 * tutorial and its tut pref, pause and help freezing time, winning, losing, the buttons after a
 * round, the air strike, and enemies facing the player with health bars. Results are read from
 * visible objects and their text, prefs, GameManager statics and printed console lines.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs of the level, scene 1, one test each.</summary>
public class level_tests : game_test {

	[Fact]
	public void level_start () {
		start ("1");
		Assert.Equal (new Vector3 (10, 0, 5), find ("player").transform.position);
		Assert.True (shown ("move_tut_panel"));
		// The tut pref steps through 1, 2 and 3 as each panel gives way to the next, then lands on
		// 5, not 4, once complete_tut closes the tutorial.
		Assert.Equal (1, PlayerPrefs.GetInt ("tut"));
		run ("click tutorial Zoom_tut");
		Assert.True (shown ("zoom_btn_panel") && !shown ("move_tut_panel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("tut"));
		run ("click tutorial zoom_move_tut");
		Assert.True (shown ("shoot_tut_panel") && !shown ("zoom_btn_panel"));
		Assert.Equal (3, PlayerPrefs.GetInt ("tut"));
		run ("click tutorial complete_tut");
		Assert.False (shown ("tutorial"));
		Assert.Equal (5, PlayerPrefs.GetInt ("tut"));
		// The clicks take no game time, so 62 seconds of waiting show as 01:02, minutes then
		// seconds.
		run ("wait 62");
		Assert.Equal ("01:02", text ("time_remain_text"));
	}

	[Fact]
	public void pause_and_resume () {
		start ("1");
		run ("wait 1", "click Canvas game_pause");
		Assert.Contains ("ad shown", printed ());
		Assert.Equal (0f, Time.timeScale);
		Assert.True (shown ("pause_panel") && shown ("adv_panel"));
		string paused_at = text ("time_remain_text");
		run ("wait 2");
		Assert.Equal (paused_at, text ("time_remain_text"));
		run ("click Canvas resume_pressed");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (shown ("pause_panel") || shown ("adv_panel"));
		run ("click Canvas open_help_panel");
		Assert.True (shown ("help_panel"));
		Assert.Equal (0f, Time.timeScale);
		run ("click Canvas resume_help");
		Assert.False (shown ("help_panel"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void win () {
		PlayerPrefs.SetInt ("yes_no_rate_us", 1);
		start ("1");
		run ("wait 2");
		// Destroying every Enemy and setting waves_completed by hand ends the waves at once, so
		// the win is taken on the next wait.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy"))
			Object.Destroy (enemy);
		GameManager.waves_completed = true;
		printed ();
		run ("wait 1");
		Assert.False (shown ("controls"));
		Assert.Contains ("play victory on victory_music", printed ());
		Assert.False (find ("player").GetComponent<PlayerMovement> ().enabled || find ("player").GetComponent<PlayerCombat> ().enabled || find ("player").GetComponent<HealthSystem> ().enabled);
		Assert.True (find ("player").GetComponent<Rigidbody> ().isKinematic);
		Assert.True (find ("player_body").GetComponent<Animator> ().GetBool ("win"));
		Assert.True (find ("player_camera").GetComponent<Camera> ().fieldOfView < 40);
		Assert.False (shown ("level_success_panel"));
		// The success panel comes 2.3 s after the win; the total time 00:05 is 2 + 1 + 2.3 = 5.3 s
		// cut to whole seconds.
		run ("wait 2.3");
		Assert.True (shown ("level_success_panel") && shown ("rate_us_panel"));
		Assert.Equal ("20", text ("game_end_total_coins"));
		Assert.Equal ("00:05", text ("game_end_total_time"));
		// The three kills match the three soldiers that the air strike has killed by 1.8 s in
		// air_strike.
		Assert.Equal ("3", text ("game_end_enemies_killed"));
		Assert.Equal (20, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levels_unlocked"));
	}

	[Fact]
	public void lose () {
		start ("1");
		run ("click Canvas game_lost_called");
		Assert.True (shown ("level_fail_panel"));
		Assert.False (shown ("level_success_panel"));
		Assert.True (GameManager.is_game_ended);
	}

	[Fact]
	public void after_the_round () {
		start ("1");
		// Coins: the win pays 20 and the reward video doubles them to 40, and sharing then adds
		// 100, which gives 140.
		run ("click Canvas game_win_called", "click Canvas reward_video_add_coins");
		Assert.True (shown ("doubled_panel"));
		Assert.Equal ("40", text ("double_coins_text"));
		Assert.Equal (40, PlayerPrefs.GetInt ("total_coins"));
		run ("click Canvas ok_pressed_doubled", "click Canvas share_game");
		Assert.Contains ("OpenURL https://www.facebook.com/sharer", printed ());
		Assert.Equal (140, PlayerPrefs.GetInt ("total_coins"));
		Assert.True (shown ("share_added_coins"));
		run ("click Canvas ok_pressed_share_added_coins", "click Canvas rate_us_pressed");
		Assert.False (shown ("doubled_panel") || shown ("share_added_coins") || shown ("rate_us_panel"));
		Assert.Contains ("OpenURL " + links.rate_us_link, printed ());
		GameObject player = find ("player");
		// Restart reloads scene 1 and builds a new player, hence NotSame; next raises level_no to
		// 2 but stays in scene 1.
		run ("click Canvas restart_btn_pressed", "wait 1");
		Assert.Equal ("1", scene ());
		Assert.NotSame (player, find ("player"));
		run ("click Canvas next_btn_pressed", "wait 1");
		Assert.Equal (2, game_data.Instance.level_no);
		Assert.Equal ("1", scene ());
		// Home is pressed while the game is paused, and the main menu must still come back with
		// timeScale at 1.
		run ("click Canvas game_pause", "click Canvas home_btn_pressed", "wait 1");
		Assert.Equal ("main_menu", scene ());
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void air_strike () {
		start ("1");
		Assert.Contains ("play request_air_support on voice", printed ());
		// Timeline from start: at 1.3 s the strike sits at z = -45; by 1.6 s it has moved forward
		// and killed one soldier, and by 1.8 s all three; it is gone by 8.1 s.
		run ("wait 1.3");
		Assert.Equal (new Vector3 (10, 0, -45), find ("air_strike").transform.position);
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("enemy_soldier").Length);
		run ("wait 0.3");
		Assert.True (find ("air_strike").transform.position.z > -45);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("enemy_soldier").Length);
		Assert.Equal (1, GameManager.total_enemies_killed);
		run ("wait 0.2");
		Assert.Empty (GameObject.FindGameObjectsWithTag ("enemy_soldier"));
		Assert.Equal (3, GameManager.total_enemies_killed);
		Assert.True (shown ("air_strike"));
		run ("wait 6.3");
		Assert.Null (find ("air_strike"));
	}

	[Fact]
	public void enemies_face_the_player_and_show_their_health () {
		start ("1");
		run ("wait 2");
		Transform enemy = find ("enemy_1").transform;
		Vector3 facing = enemy.rotation * Vector3.forward;
		// Both vectors have unit length, so a gap under 0.05 allows about 2.9 degrees, since 2
		// sin(θ/2) = 0.05.
		Assert.True (Vector3.Distance (facing, (find ("player").transform.position - enemy.position).normalized) < 0.05f);
		run ("click enemy_1_health_bar change_health 40");
		Assert.Equal (new Vector3 (0.4f, 1, 1), find ("enemy_1_health_fg").transform.localScale);
		Assert.Equal (new Vector3 (-0.9f, 0, 0), find ("enemy_1_health_fg").transform.localPosition);
	}
}
