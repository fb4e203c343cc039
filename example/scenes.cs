/*
 * Builds each scene as GameObjects and wires the scripts' public fields to one another, standing
 * in for what Unity's saved scenes and Inspector hold. register gives EngineHost one builder per
 * scene name. EngineHost runs the builder with its building flag set, so no Awake, OnEnable or
 * Start runs until the whole scene exists and every reference below is in place. The small helpers
 * create plain or UI objects under a parent, set their active state and local position, and add
 * Text or Image with a value. Objects made inactive here get no Awake until some script activates
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as the Unity scenes hold them: the objects, tags, references
/// and Inspector values that the scripts look up. Art and sound are blank placeholders.
/// </summary>
public static class scenes {

	public static void register () {
		EngineHost.RegisterScene ("main_menu", main_menu);
		// Scene names are the keys EngineHost loads by; the level scene answers to "1", and
		// Program uses "main_menu" when no name is given.
		EngineHost.RegisterScene ("1", level);
		EngineHost.RegisterScene ("test", test);
	}

	static GameObject obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject go = new GameObject (name) { tag = tag };
		// worldPositionStays is false, so the object keeps its own local values under the parent,
		// and a null parent leaves it a root. Activation comes after parenting, so
		// activeInHierarchy already takes the parent into account.
		go.transform.SetParent (parent?.transform, false);
		go.SetActive (active);
		return go;
	}

	static GameObject ui (string name, GameObject parent = null, bool active = true) {
		// The RectTransform marks a UI object: show prints no position for it, and the
		// ScrollRectSnap_vertical wiring below casts these transforms to RectTransform.
		GameObject go = new GameObject (name, typeof(RectTransform));
		go.transform.SetParent (parent?.transform, false);
		go.SetActive (active);
		return go;
	}

	static Text text (string name, GameObject parent, string value = "") {
		Text t = ui (name, parent).AddComponent<Text> ();
		t.text = value;
		return t;
	}

	static Image image (string name, GameObject parent, float fill = 1f) {
		Image i = ui (name, parent).AddComponent<Image> ();
		i.fillAmount = fill;
		return i;
	}

	static GameObject at (GameObject go, float x, float y, float z) {
		// The position is local, so under a parent it is an offset, as with the player camera at
		// (0, 2, -4) from the player.
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static AudioClip clip (string name, float length) => new AudioClip { name = name, length = length };
	/// <summary>
	/// With two keys, the curve runs from 0 at time 0 to 1 at time 1; under straight-line
	/// interpolation, Evaluate(0.5) gives 0.5.
	/// </summary>
	static AnimationCurve ease () => new AnimationCurve (new Keyframe (0, 0), new Keyframe (1, 1));

	static GameObject ads_object () {
		// The ads object carries the ads_obj tag, and the share object is a separate root that
		// carries Share.
		GameObject ads = obj ("ads_manager", null, true, "ads_obj");
		ads.AddComponent<ads_manager> ();
		obj ("share").AddComponent<Share> ();
		return ads;
	}

	/// <summary>
	/// The panel starts inactive. The objects passed in go to loading_text.objs: the adv panel and
	/// close button in the menu, and the in-game panel in the level.
	/// </summary>
	static GameObject loading_panel (GameObject canvas, params GameObject[] hidden) {
		GameObject panel = ui ("loading_panel", canvas, false);
		loading_text loading = panel.AddComponent<loading_text> ();
		loading.loading_string = text ("loading_string", panel, "LOADING ...");
		loading.percentage_loaded = text ("percentage_loaded", panel, "0%");
		loading.loading_bar = image ("loading_bar", panel, 0);
		loading.loading_bar_bg = image ("loading_bar_bg", panel, 0);
		loading.objs = hidden;
		Text tip = text ("tip", panel);
		// The tip Text gets three candidate lines through show_random_texts.
		tip.gameObject.AddComponent<show_random_texts> ().texts = new[] { "Tip: upgrade your gun's clip size in the weapon selection", "Tip: call an air strike on the soldiers", "Tip: zoom in before you shoot" };
		rotate spinner = ui ("loading_icon", panel).AddComponent<rotate> ();
		spinner.rotate_along = "z";
		spinner.speed = 180f;
		return panel;
	}

	static void main_menu () {
		GameObject canvas = ui ("Canvas");
		// Three menu scripts sit on the canvas and receive shared panel references at the end of
		// this method.
		main_menu_1 menu = canvas.AddComponent<main_menu_1> ();
		main_menu_canvas menu_canvas = canvas.AddComponent<main_menu_canvas> ();
		header_panel header = canvas.AddComponent<header_panel> ();

		GameObject main_panel = ui ("main_menu_panel", canvas);
		menu.coins_text = text ("coins_text", main_panel, "0");
		GameObject title = ui ("title_anim", main_panel);
		Animation title_anim = title.AddComponent<Animation> ();
		// The title's Animation gets a 1 s clip named fired_anim_1, and the title object becomes
		// the only element of menu.anim.
		title_anim.AddClip (new AnimationClip { length = 1f }, "fired_anim_1");
		title.AddComponent<on_enable_anim> ();
		curve_move_disable banner = ui ("slide_in_banner", main_panel).AddComponent<curve_move_disable> ();
		banner.curve = ease ();
		GameObject more = ui ("more_games_panel", main_panel);
		more.AddComponent<more_games> ().games_panels = new[] { ui ("more_game_1", more, false), ui ("more_game_2", more, false) };
		more.AddComponent<open_adv_games> ();

		GameObject adv_panel = ui ("adv_panel", canvas);
		// adv_panel and close_btn start active; the loading panel later takes both as its objs.
		GameObject close_btn = ui ("close_btn", canvas);

		GameObject level_sel = ui ("level_selection_panel", canvas, false);
		GameObject missions = ui ("missions", level_sel);
		mission_sel_locking mission_lock = missions.AddComponent<mission_sel_locking> ();
		// Missions use 0-based slots, so mission_1 sits at index 0.
		mission_lock.mission_unlocked = new GameObject[3];
		mission_lock.mission_locked = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			mission_lock.mission_unlocked [i] = ui ("mission_" + (i + 1), missions);
			mission_lock.mission_locked [i] = ui ("mission_" + (i + 1) + "_locked", missions);
		}
		GameObject levels = ui ("levels", level_sel);
		level_selection_locking level_lock = levels.AddComponent<level_selection_locking> ();
		// The level arrays have 21 slots so that level i sits at index i, and index 0 stays null.
		// The buttons use i - 1 and are spaced 100 units apart downward: level 1 at y 0, level 20
		// at y -1900.
		level_lock.unlocked_levels = new GameObject[21];
		level_lock.locked_levels = new GameObject[21];
		ScrollRectSnap_vertical snap = levels.AddComponent<ScrollRectSnap_vertical> ();
		snap.panel = (RectTransform)levels.transform;
		snap.center = (RectTransform)ui ("levels_center", level_sel).transform;
		snap.bttn = new Button[20];
		for (int i = 1; i <= 20; i++) {
			level_lock.unlocked_levels [i] = ui ("level_" + i, levels);
			level_lock.locked_levels [i] = ui ("level_" + i + "_locked", levels);
			snap.bttn [i - 1] = level_lock.unlocked_levels [i].AddComponent<Button> ();
			((RectTransform)snap.bttn [i - 1].transform).anchoredPosition = new Vector2 (0, -100 * (i - 1));
		}

		GameObject settings = ui ("setting_menu_panel", canvas, false);
		foreach (string button in new[] { "music_btn", "sound_btn" }) {
			// Each of these buttons is an Image with on and off sprites named after it, such as
			// music_btn_on; only sound_btn is flagged as the sound button.
			sprite_switch sprites = image (button, settings).gameObject.AddComponent<sprite_switch> ();
			sprites.image_1 = new Sprite { name = button + "_on" };
			sprites.image_2 = new Sprite { name = button + "_off" };
			sprites.is_sound_btn = button == "sound_btn";
		}

		GameObject rate_us = ui ("rate_us_panel", canvas, false);
		popup_scaling_disable rate_popup = rate_us.AddComponent<popup_scaling_disable> ();
		rate_popup.curve = ease ();
		// The scale values 0.2 and 1 go with the linear ease curve, and rate_us_buttons is passed
		// as next_obj.
		rate_popup.initial_scale_factor = 0.2f;
		rate_popup.final_scale_factor = 1f;
		rate_popup.next_obj = new[] { ui ("rate_us_buttons", rate_us) };
		GameObject want_to_rate = ui ("want_to_rate", canvas, false);
		want_to_rate.AddComponent<Animation> ().AddClip (new AnimationClip { length = 0.5f }, "fade_in");
		// anim_name must equal the clip name added just above, because the Animation indexer
		// returns null for any name it was not given.
		want_to_rate.AddComponent<fade> ().anim_name = "fade_in";
		GameObject share_panel = ui ("share_panel", canvas, false);

		GameObject not_enough = ui ("not_enough_coins", canvas, false);
		popup_scaling not_enough_popup = not_enough.AddComponent<popup_scaling> ();
		not_enough_popup.curve = ease ();
		not_enough_popup.initial_scale_factor = 0.2f;
		not_enough_popup.final_scale_factor = 1f;
		not_enough_popup.next_obj = new[] { ui ("not_enough_ok_btn", not_enough) };

		GameObject loading = loading_panel (canvas, adv_panel, close_btn);

		GameObject weapons = ui ("Weapon_Selection", canvas, false);
		weapon_selection weapon_sel = weapons.AddComponent<weapon_selection> ();
		weapon_sel.total_coins_text = text ("weapon_coins_text", weapons, "0");
		weapon_sel.not_enough_coinobj = not_enough;
		weapon_sel.level_sel_panel = level_sel;
		weapon_sel.loading_panel = loading;
		// guns and blips are numbered from 1, so element 0 of each array stays null; gun n shows a
		// purchase price of 500 * n (500 and 1000).
		weapon_sel.guns = new GameObject[3];
		for (int n = 1; n <= 2; n++) {
			GameObject gun = ui ("gun_" + n, weapons);
			weapon_sel.guns [n] = gun;
			guns gun_lock = gun.AddComponent<guns> ();
			gun_lock.this_weapon_no = n;
			gun_lock.locked_obj = ui ("gun_" + n + "_locked", gun);
			gun_lock.unlocked_obj = ui ("gun_" + n + "_unlocked", gun);
			text ("gun_" + n + "_price", gun_lock.locked_obj, (500 * n).ToString ());
			GameObject upgrade = ui ("gun_" + n + "_upgrade", gun);
			Text upgrade_price = text ("gun_" + n + "_upgrade_price", upgrade);
			// Upgrade prices per step for gun n: gun 1 gets {0, 0, 100, 200, 300, 400} and gun 2
			// gets {0, 0, 200, 400, 600, 800}. clip_size_controller and inventory below receive
			// this same array, button and price text, so both read one set of values.
			int[] prices = { 0, 0, 100 * n, 200 * n, 300 * n, 400 * n };
			clip_size_controller clip_size = gun.AddComponent<clip_size_controller> ();
			clip_size.weapon_number = n;
			clip_size.final_value = 5;
			clip_size.upgrade_prices = prices;
			clip_size.upgrade_btn = upgrade;
			clip_size.upgrade_price_text = upgrade_price;
			clip_size.blips = new GameObject[6];
			for (int i = 1; i < 6; i++)
				clip_size.blips [i] = ui ("gun_" + n + "_blip_" + i, gun);
			inventory clip_upgrade = gun.AddComponent<inventory> ();
			clip_upgrade.inventory_name = "clipsize";
			clip_upgrade.weapon_number = n;
			clip_upgrade.final_value = 5;
			clip_upgrade.upgrade_prices = prices;
			clip_upgrade.upgrade_btn = upgrade;
			clip_upgrade.upgrade_price_text = upgrade_price;
			// Only inventory also gets the not-enough-coins popup and a fill bar image for each
			// gun.
			clip_upgrade.not_enough_coinobj = not_enough;
			clip_upgrade.bar_image = image ("gun_" + n + "_bar", gun);
		}

		GameObject shop = ui ("nec_panel", canvas, false);
		nec_selection nec = shop.AddComponent<nec_selection> ();
		nec.adv_panel = adv_panel;
		nec.main_menu_panel = main_panel;
		nec.weapon_selection_panel = weapons;
		nec.settings_panel = settings;
		// coins_count is what ads_manager.get_values_of_coins copies, and buying pack n credits
		// coins_count[n - 1], so pack 3 adds 2500. buy_prices holds five display strings, one for
		// each index.
		nec.coins_count = new[] { 500, 1200, 2500, 6000, 15000 };
		nec.buy_prices = new[] { "$0.99", "$1.99", "$3.99", "$7.99", "$14.99" };
		nec.pack_coins_text_fields = new Text[5];
		nec.pack_price_text_fields = new Text[5];
		for (int i = 0; i < 5; i++) {
			nec.pack_coins_text_fields [i] = text ("pack_" + (i + 1) + "_coins", shop);
			nec.pack_price_text_fields [i] = text ("pack_" + (i + 1) + "_price", shop);
		}
		// A single-item offer priced at 200, with its own price label.
		purchase_meta offer = ui ("air_strike_offer", shop).AddComponent<purchase_meta> ();
		offer.text_label = text ("air_strike_offer_price", offer.gameObject);
		offer.number_of_items = 1;
		offer.price = 200;
		foreach (show_values.value_type type in new[] { show_values.value_type.coins, show_values.value_type.airstrike, show_values.value_type.medic }) {
			// The counter's name comes from the enum value, for example coins_count; each
			// counter's show_values gets its type and its own Text.
			Text counter = text (type + "_count", shop);
			show_values values = counter.gameObject.AddComponent<show_values> ();
			values.type = type;
			values.text = counter;
		}

		menu.close_btn = close_btn;
		menu.anim = new[] { title };
		// The chained assignments hand the same panel object to several scripts, and the weapon
		// panel serves as character_selection_panel for main_menu_canvas.
		menu.level_selection_panel = menu_canvas.level_selection_panel = level_sel;
		menu.setting_menu_panel = menu_canvas.settings_panel = header.setting_menu_panel = settings;
		menu.main_menu_panel = menu_canvas.main_menu_panel = header.main_menu_panel = main_panel;
		menu.Weapon_Selection = menu_canvas.character_selection_panel = header.Weapon_Selection = weapons;
		menu.adv_panel = header.adv_panel = adv_panel;
		menu.rate_us_panel = rate_us;
		menu.nec_panel = shop;
		menu.want_to_rate = want_to_rate;
		menu.share_panel = share_panel;

		// The character area carries the characters tag and sits at the origin, which is also
		// target_intial for the movement scripts.
		GameObject characters = obj ("characters", null, true, "characters");
		characer_selection_env env = characters.AddComponent<characer_selection_env> ();
		// The ground is on layer 8, with a capsule of radius 10 centred 10 units below the origin,
		// so its top reaches y 0.
		GameObject ground = at (obj ("ground", characters), 0, -10, 0);
		ground.layer = 8;
		ground.AddComponent<CapsuleCollider> ().radius = 10f;
		GameObject run_target = at (obj ("run_target", characters), 5, 0, 0);
		GameObject dust = obj ("dust_effect");
		dust.AddComponent<diable_after> ();
		// Prefab takes the dust object out of the scene's object list, so it gets no frames or
		// lifecycle calls itself; the landing script only holds a reference to it.
		EngineHost.Prefab (dust);
		env.characters = new GameObject[3];
		// character_0 is an empty inactive object that fills index 0; characters 1 and 2 carry the
		// scripts, and both are wired to the same weapon_selection.
		env.characters [0] = obj ("character_0", characters, false);
		for (int n = 1; n <= 2; n++) {
			GameObject model = obj ("character_" + n, characters, false);
			env.characters [n] = model;
			character_selection_player_movement movement = model.AddComponent<character_selection_player_movement> ();
			movement.weapon_selection_script = weapon_sel;
			movement.target = run_target;
			movement.target_intial = characters;
			character_selection_player_anim landing = model.AddComponent<character_selection_player_anim> ();
			landing.weapon_selection_script = weapon_sel;
			landing.DustEffectLand = dust;
			landing.land_sound = clip ("land", 0.5f);
			// 1 << 8 = 256 selects only layer 8, and only the ground is put on that layer here, so
			// the landing check can only hit the ground.
			landing.CollisionLayer = 1 << 8;
			model.AddComponent<CapsuleCollider> ().center = new Vector3 (0, 1, 0);
			model.AddComponent<AudioSource> ();
			obj ("character_" + n + "_body", model).AddComponent<Animator> ();
		}

		foreach (string source in new[] { "music", "sound" }) {
			GameObject player = obj (source);
			player.AddComponent<AudioSource> ();
			// isMusic is true for the music object and false for the sound object.
			player.AddComponent<music_sound_on_off> ().isMusic = source == "music";
		}
		// release_date uses the yyyy-MM-dd form that read_date parses in Awake.
		obj ("read_date").AddComponent<read_date> ().release_date = "2026-01-01";
		ads_object ();
	}

	static void level () {
		GameObject canvas = ui ("Canvas");
		canvas.tag = "Ingamegui";
		// IngameGui holds every level panel; of these, only ingame_panel starts active, and the
		// loading panel hides it.
		IngameGui gui = canvas.AddComponent<IngameGui> ();
		canvas.AddComponent<GameManager> ();
		canvas.AddComponent<time_controller> ();
		gui.ingame_panel = ui ("ingame_panel", canvas);
		gui.controls = ui ("controls", gui.ingame_panel);
		gui.time_remain_text = text ("time_remain_text", gui.ingame_panel, "00:00");
		gui.level_success_panel = ui ("level_success_panel", canvas, false);
		gui.game_end_total_coins = text ("game_end_total_coins", gui.level_success_panel);
		gui.game_end_total_time = text ("game_end_total_time", gui.level_success_panel);
		gui.game_end_enemies_killed = text ("game_end_enemies_killed", gui.level_success_panel);
		gui.level_fail_panel = ui ("level_fail_panel", canvas, false);
		gui.pause_panel = ui ("pause_panel", canvas, false);
		gui.help_panel = ui ("help_panel", canvas, false);
		gui.adv_panel = ui ("adv_panel", canvas, false);
		gui.rate_us_panel = ui ("rate_us_panel", canvas, false);
		gui.want_to_rate = ui ("want_to_rate", canvas, false);
		gui.share_us_panel = ui ("share_us_panel", canvas, false);
		gui.share_added_coins = ui ("share_added_coins", canvas, false);
		gui.doubled_panel = ui ("doubled_panel", canvas, false);
		gui.double_coins_text = text ("double_coins_text", gui.doubled_panel);
		gui.loading_panel = loading_panel (canvas, gui.ingame_panel);
		GameObject tutorial_panel = ui ("tutorial", canvas);
		// All three tutorial panels start inactive under an active tutorial object.
		tutorial tut = tutorial_panel.AddComponent<tutorial> ();
		tut.move_tut_panel = ui ("move_tut_panel", tutorial_panel, false);
		tut.zoom_btn_panel = ui ("zoom_btn_panel", tutorial_panel, false);
		tut.shoot_tut_panel = ui ("shoot_tut_panel", tutorial_panel, false);

		// The player carries the Player tag. Its camera sits 2 units up and 4 units behind in
		// local space, and player_body, which carries an Animator, is waving_anim's chil_obj.
		GameObject player = obj ("player", null, true, "Player");
		waving_anim wave = player.AddComponent<waving_anim> ();
		player.AddComponent<PlayerMovement> ();
		player.AddComponent<PlayerCombat> ();
		player.AddComponent<HealthSystem> ();
		player.AddComponent<Rigidbody> ();
		wave.cam = at (obj ("player_camera", player), 0, 2, -4).AddComponent<Camera> ();
		wave.chil_obj = obj ("player_body", player);
		wave.chil_obj.AddComponent<Animator> ();
		GameObject muzzle = at (obj ("muzzle_flash", player), 0, 1, 1);
		muzzle.AddComponent<disbale_parent> ();
		muzzle.AddComponent<destroy_after> ();

		array_start_pos start = obj ("array_start_pos").AddComponent<array_start_pos> ();
		start.player_start_pos = at (obj ("player_start_pos", start.gameObject), 10, 0, 5).transform;
		// Both arrays are empty, so this level has no enemy start positions and no level elements;
		// only the player start at (10, 0, 5) is set.
		start.array_enemy_pos = new Transform[0];
		start.level_elements = new int[0];

		GameObject music = obj ("victory_music", null, true, "ingamemusic");
		music.AddComponent<AudioSource> ();
		music_sound_on_off victory = music.AddComponent<music_sound_on_off> ();
		victory.isMusic = true;
		victory.victory_sound = clip ("victory", 3f);
		GameObject voice = obj ("voice", null, true, "interactive_sound");
		voice.AddComponent<AudioSource> ();
		voice.AddComponent<interactive_sound> ().request_air_support = clip ("request_air_support", 1.5f);
		at (obj ("MC_gb", null, true, "MC_gb"), 10, 0, 15);

		for (int n = 1; n <= 2; n++) {
			// Enemy n stands at x = 5n, z = 30 (x 5 and 10). Its health bar is a plain object 2.5
			// units above it, so show prints a position for the bar.
			GameObject enemy = at (obj ("enemy_" + n, null, true, "Enemy"), 5 * n, 0, 30);
			enemy.AddComponent<look_at_player> ();
			GameObject bar = at (obj ("enemy_" + n + "_health_bar", enemy), 0, 2.5f, 0);
			bar.AddComponent<Image> ();
			// fg_object is a child of the bar, as with the test scene's health bar.
			bar.AddComponent<health_bar_controller> ().fg_object = obj ("enemy_" + n + "_health_fg", bar);
		}
		for (int n = 1; n <= 3; n++)
			at (obj ("soldier_" + n, null, true, "enemy_soldier"), 4 * n, 0, 40).AddComponent<enemy_soldier> ();
		obj ("air_strike").AddComponent<air_strike_movement> ();
		ads_object ();
	}

	/// <summary>
	/// The test scene pairs each test script with the objects its fields point to.
	/// </summary>
	static void test () {
		GameObject bar = obj ("health_bar");
		bar.AddComponent<Image> ();
		bar.AddComponent<health_bar_controller> ().fg_object = obj ("health_bar_fg", bar);
		obj ("tester").AddComponent<tester> ().health_bar_obj = bar;

		tester1 pair = obj ("tester1").AddComponent<tester1> ();
		pair.player1 = at (obj ("player1"), -2, 0, 0);
		pair.player2 = at (obj ("player2"), 2, 0, 0);
		pair.player1.AddComponent<testing> ();
		pair.player2.AddComponent<testing> ();
		obj ("vibrator").AddComponent<testing1> ().can_vibrate = true;
		// The cube becomes a prefab, and both testing_ins and enemy_spawner hold it in their
		// fields.
		GameObject cube = EngineHost.Prefab (obj ("cube"));
		obj ("spawner").AddComponent<testing_ins> ().obj = cube;

		GameObject quad = obj ("quad");
		quad.AddComponent<Renderer> ();
		// change_tex(no) on change_texture picks textures[no], so 0 gives wood and 1 gives metal.
		quad.AddComponent<change_texture> ().textures = new[] { new Texture { name = "wood" }, new Texture { name = "metal" } };
		obj ("texture_no").AddComponent<texture_no> ().obj = quad;

		obj ("test_weapon_selection").AddComponent<test_weapon_selection> ().weapon_sel_menu = obj ("weapon_sel_menu");
		obj ("new_behaviour").AddComponent<NewBehaviourScript> ();
		class_of_trans points = obj ("class_of_trans").AddComponent<class_of_trans> ();
		points.trasn = new[] { at (obj ("point_1", points.gameObject), 1, 0, 0).transform };
		obj ("array_class_of_trans").AddComponent<array_class_of_trans> ().class_of_trans_array = new[] { points };
		obj ("gizmo").AddComponent<draw_gizmos> ();
		GameObject hint_enemy = at (obj ("hint_enemy"), 10, 0, 0);
		// get_enemy_obj is called while the scene is still being built, so it runs before the
		// hint's Awake.
		obj ("hint").AddComponent<hint_mover> ().get_enemy_obj (hint_enemy);
		obj ("enemy_spawner").AddComponent<enemy_spawner> ().enemies_prefabs = new[] { cube };
		target_properties pillar = obj ("pillar").AddComponent<target_properties> ();
		pillar.is_pillar = true;
		pillar.pillar_new_destination = at (obj ("pillar_destination"), 0, 0, 10).transform;
		obj ("spinner").AddComponent<rotate> ();
		obj ("wrong_spinner").AddComponent<rotate> ().rotate_along = "w";
		// holder is created inline as the parent, so detached_child starts as its child.
		obj ("detached_child", obj ("holder")).AddComponent<disbale_parent> ();
		obj ("temporary").AddComponent<destroy_after> ();
	}
}
