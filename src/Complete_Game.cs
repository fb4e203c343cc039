/*
 * Drives the menu screens of a Unity game: components that slide or scale UI elements into place
 * and then reveal follow-up objects, a scene loader with a progress bar, and panel switching for
 * the main menu, level and mission selection, and the coin store. Progress and settings live in
 * PlayerPrefs under keys such as "total_coins", "Music", "Sound" and "yes_no_rate_us", and in the
 * game_data singleton. Purchases, ads and removing ads are requested by SendMessage calls to an
 * object found by the "ads_obj" tag. Several components keep a first_time flag because Unity calls
 * OnEnable before Start on the first activation; OnEnable skips that call and leaves the setup to
 * Start.
 */
using UnityEngine;
using System.Collections;

public class curve_move_disable : MonoBehaviour {

	/// <summary>
	/// Maps the 0..1 progress value to the interpolation factor used each frame.
	/// </summary>
	public AnimationCurve curve;
	/// <summary>
	/// Resting position captured before the offset slide; the element moves back toward it.
	/// </summary>
	private Vector3 targetToReach;
	private Vector3 currentPosition;
	private float incrementStep;
	private Transform thisTransform;
	/// <summary>
	/// Progress units per second: at 1, incrementStep reaches 1 after about one second of unscaled
	/// play.
	/// </summary>
	[Range(0f,1f)]
	public float speed = 1.0f;
	/// <summary>
	/// When true, the element is pushed away by quickSlideDistance and animates back into place.
	/// </summary>
	public bool QuickSlideOnEnable = true;
	public Vector3 quickSlideDistance = new Vector3(-200f, 0f, 0f);
    /// <summary>
    /// Set false in Start so OnEnable does setup only on later activations.
    /// </summary>
    private bool first_time = true;
	// Use this for initialization
	void OnEnable () {
        // Re-enabling uses the current position as the new target, which is the resting spot
        // reached by the last slide, and offsets the element again.
        if (!first_time)
        {
            thisTransform = GetComponent<Transform>();
            targetToReach = thisTransform.position;
            if (QuickSlideOnEnable)
            {
                // Translate moves relative to the element's own axes by default, so a rotated
                // element slides along its rotated x.
                thisTransform.Translate(quickSlideDistance);
                incrementStep = 0f;
            }

        }
	}
	
	/// <summary>
	/// Records the resting position before applying the offset, so Update can bring the element
	/// back to where it was placed.
	/// </summary>
	void Start () {
        first_time = false;
		thisTransform = GetComponent<Transform>();
		targetToReach = thisTransform.position;

		if(QuickSlideOnEnable)
			thisTransform.Translate(quickSlideDistance);
	}
	
	// Update is called once per frame
	void Update () {
		// The element deactivates itself once progress passes 1 or it sits exactly on the target,
		// so each slide happens once per activation.
		if(incrementStep >= 1 ||  thisTransform.position == targetToReach) {
			gameObject.SetActive(false);
			return;
		}

		// While the game is paused or nearly paused, deltaTime is close to zero, so a fixed 0.025
		// per frame keeps the slide moving: about 40 frames to reach 1.
		if (Time.timeScale <= 0.1f)
		{
			incrementStep += 0.025f; 
			thisTransform.position = Vector3.Lerp(thisTransform.position, targetToReach, incrementStep);
		}

		// Lerp runs from the current position, so each frame closes a fraction of the remaining
		// gap; for example, a curve value of 0.5 halves the distance left.
		thisTransform.position = Vector3.Lerp(thisTransform.position, targetToReach, curve.Evaluate(incrementStep));
		// Scaling by deltaTime makes the duration independent of frame rate.
		incrementStep += speed * Time.deltaTime;

	}

}

/// <summary>
/// Grows an element from initial_scale_factor to final_scale_factor, timed either by speed or by
/// the length of hit_sound, then activates every object in next_obj once the animation ends.
/// </summary>
public class popup_scaling : MonoBehaviour {
	
	public AnimationCurve curve;
	private Vector3 targetToReach;
	private Vector3 currentPosition;
	/// <summary>
	/// Animation progress from 0 to 1; the scale animation stops at 1.
	/// </summary>
	[HideInInspector]public float incrementStep;
	private Transform thisTransform;
	/// <summary>
	/// Objects kept hidden during the scale animation and shown when it completes.
	/// </summary>
	public GameObject[] next_obj;
	/// <summary>
	/// Guards the one-time activation of next_obj after progress reaches 1.
	/// </summary>
	bool once = false;
	Vector3 start_scale;
	Vector3 final_scale;
	/// <summary>
	/// Uniform scale applied at the start of the animation.
	/// </summary>
	public float initial_scale_factor;
	public float final_scale_factor;

	// enable by bool depending on the duration of sound

	public bool is_sound_depended;
	/// <summary>
	/// Played at the start and again at 0.3 progress; its length sets the animation duration in
	/// sound-driven mode.
	/// </summary>
	public AudioClip hit_sound;
	private AudioSource sound_player;
	private float sound_time;
	public GameObject sound_end_effect;




	/// <summary>
	/// Progress units per second when the animation is not timed by the sound.
	/// </summary>
	[Range(0f,1f)]
	public float speed = 1.0f;
	public bool QuickSlideOnEnable = true;
	public Vector3 quickSlideDistance = new Vector3(-200f, 0f, 0f);
    private bool first_time = true;
	/// <summary>
	/// Update clears is_sound_depended after the 0.3 cue, so the value from Start is kept here and
	/// restored on each re-enable.
	/// </summary>
	private bool sound_depended_at_start;
	/// <summary>
	/// Depth used when spawning sound_end_effect at the element's x and y.
	/// </summary>
	public float instantiate_z_pos = -22f;

	// Use this for initialization
	void OnEnable () {
        // Later activations repeat the Start setup: hide follow-ups, reset the scale and progress,
        // and replay the sound if needed.
        if (!first_time)
        {

            once = false;
            if (next_obj.Length > 0)
            {
                foreach (GameObject obj in next_obj)
                {
                    obj.SetActive(false);
                }
            }
            thisTransform = GetComponent<Transform>();
            targetToReach = thisTransform.position;
            if (QuickSlideOnEnable)
            {
                transform.localScale = new Vector3(initial_scale_factor, initial_scale_factor, initial_scale_factor);
                incrementStep = 0f;
                // Restores sound mode, which Update cleared during the previous run.
                is_sound_depended = sound_depended_at_start;

                if (is_sound_depended)
                {

                    sound_player = GetComponent<AudioSource>();
                    sound_player.PlayOneShot(hit_sound, 1);
                    sound_time = hit_sound.length;
                    once = false;
                }

            }
        }
	}
	
	void Start () {
        first_time = false;
		// Saves the inspector value before any Update can change it.
		sound_depended_at_start = is_sound_depended;
		once = false;
		if(next_obj.Length > 0)
		{
			foreach(GameObject obj in next_obj)
			{
				obj.SetActive(false);
			}
		}

		if(QuickSlideOnEnable)
		{
			transform.localScale = new Vector3(initial_scale_factor, initial_scale_factor, initial_scale_factor);
			incrementStep = 0f;

			if(is_sound_depended)
			{
				
				sound_player = GetComponent<AudioSource>();
				sound_player.PlayOneShot(hit_sound,1);
				sound_time = hit_sound.length;
			}

		}

	}
	
	// Update is called once per frame
	void Update () {
		// Once finished, the follow-ups are activated a single time and later frames do nothing.
		if(incrementStep >= 1.0f )
		{

			if(!once)
			{
				once = true;
				if(next_obj.Length > 0)
				{
					foreach(GameObject obj in next_obj)
					{
						obj.SetActive(true);
					}
				}
			}

			return;


		}    
		// Paused-game fallback: adds a fixed 0.03 per frame, about 34 frames to finish, on top of
		// the branch below.
		if (Time.timeScale <= 0.1f)
		{
			incrementStep += 0.03f;
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
		}
		if(is_sound_depended)
			{
				transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
				// Dividing by the clip length makes progress reach 1 when the sound ends; with a 2
				// second clip, 0.3 is reached at 0.6 seconds.
				incrementStep += Time.deltaTime/sound_time;

				// Replays the hit and spawns the end effect; clearing is_sound_depended right
				// after keeps this from firing again and switches the rest of the animation to
				// speed timing.
				if(incrementStep >= 0.3f && !once)
				{
					sound_player.PlayOneShot(hit_sound,1);
					Instantiate(sound_end_effect,new Vector3(transform.position.x, transform.position.y, instantiate_z_pos),Quaternion.identity);
					is_sound_depended = false;
				}
			}
			else
			{
				transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
				incrementStep += speed * Time.deltaTime;
			}
	}
	
}

/// <summary>
/// Works like popup_scaling, but the follow-up objects appear halfway through the scale animation
/// and the end effect spawns at a fixed world position.
/// </summary>
public class popup_scaling_disable : MonoBehaviour {
	
	public AnimationCurve curve;
	private Vector3 targetToReach;
	private Vector3 currentPosition;
	[HideInInspector]public float incrementStep;
	private Transform thisTransform;
	public GameObject[] next_obj;
	bool once = false;
	Vector3 start_scale;
	Vector3 final_scale;
	public float initial_scale_factor;
	public float final_scale_factor;

	// enable by bool depending on the duration of sound

	public bool is_sound_depended;
	public AudioClip hit_sound;
	private AudioSource sound_player;
	private float sound_time;
	public GameObject sound_end_effect;




	[Range(0f,1f)]
	public float speed = 1.0f;
	public bool QuickSlideOnEnable = true;
	public Vector3 quickSlideDistance = new Vector3(-200f, 0f, 0f);
    private bool first_time = true;
	/// <summary>
	/// Makes sure the end effect is spawned at most once per activation.
	/// </summary>
	private bool end_effect_once;
	/// <summary>
	/// Fixed world coordinates for the end effect, independent of where this element is.
	/// </summary>
	public float instantiate_x_pos = -22f;
	public float instantiate_y_pos = -22f;
	public float instantiate_z_pos = -22f;

	// Use this for initialization
	void OnEnable () {
		if (!first_time) {

			once = false;
			end_effect_once = false;
			if(next_obj.Length > 0)
			{
				foreach(GameObject obj in next_obj)
				{
					obj.SetActive(false);
				}
			}
			thisTransform = GetComponent<Transform>();
			targetToReach = thisTransform.position;
			if(QuickSlideOnEnable)
			{
				transform.localScale = new Vector3(initial_scale_factor, initial_scale_factor, initial_scale_factor);
				incrementStep = 0f;


				if(is_sound_depended)
				{
					
					sound_player = GetComponent<AudioSource>();
					sound_player.PlayOneShot(hit_sound,1);
					sound_time = hit_sound.length;
					once = false;
				}
				
			}
		}
	}
	
	void Start () {
        first_time = false;
		once = false;
		if(next_obj.Length > 0)
		{
			foreach(GameObject obj in next_obj)
			{
				obj.SetActive(false);
			}
		}

		if(QuickSlideOnEnable)
		{
			transform.localScale = new Vector3(initial_scale_factor, initial_scale_factor, initial_scale_factor);
			incrementStep = 0f;

			if(is_sound_depended)
			{
				
				sound_player = GetComponent<AudioSource>();
				sound_player.PlayOneShot(hit_sound,1);
				sound_time = hit_sound.length;
			}

		}

	}
	
	// Update is called once per frame
	void Update () {
		// Follow-ups appear at 0.5 progress while the scaling continues toward 1.
		if(incrementStep >= 0.5f ) {


			if(!once) {
				once = true;
				if(next_obj.Length > 0) {
					foreach(GameObject obj in next_obj) {
						obj.SetActive(true);
					}
				}
			}

		}

		// Scaling stops at 1; the check above still runs, so the follow-ups are activated even
		// when progress jumps past 0.5 and 1 in a single frame.
		if(incrementStep >= 1.0f )
		{


			return;


		}    
		if (Time.timeScale <= 0.1f)
		{
			incrementStep += 0.03f;
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
		}
		if(is_sound_depended)
			{
				transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
				incrementStep += Time.deltaTime/sound_time;

				// Unlike popup_scaling, sound mode stays on here, so the rest of the animation is
				// still timed by the clip length.
				if(incrementStep >= 0.3f && !end_effect_once)
				{
					end_effect_once = true;
				    // The end effect is optional; with none assigned only the flag is set.
				    if(sound_end_effect != null)
					Instantiate(sound_end_effect,new Vector3(instantiate_x_pos, instantiate_y_pos, instantiate_z_pos),Quaternion.identity);
				}
			}
			else
			{
				transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
				incrementStep += speed * Time.deltaTime;
			}
	}
	
}

/// <summary>
/// Plays a named clip on the Animation component with a cross-fade.
/// </summary>
public class fade : MonoBehaviour {

	private Animation anim;

	public string anim_name = string.Empty;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animation>();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void fade_in()
	{
		// Blends from whatever is playing into anim_name over Animation's default fade length.
		anim.CrossFade(anim_name);
    }
}

/// <summary>
/// Button handlers for the shared header bar: sharing, removing ads and closing the settings panel.
/// </summary>
public class header_panel : MonoBehaviour {
    public GameObject setting_menu_panel;
    public GameObject main_menu_panel;
    public GameObject adv_panel;
    public GameObject Weapon_Selection;
    GameObject ads_obj;
	// Use this for initialization
	void Start () {

        // The ads object is optional; if it is absent here, no_ads looks it up again.
        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Delegates to the first Share component found in the scene.
    /// </summary>
    public void share_simple()
    {
        Share share_obj = FindObjectOfType(typeof(Share)) as Share;

        share_obj.share_game();
    }
    /// <summary>
    /// Looks the ads object up lazily in case it appeared after Start; nothing is sent if it is
    /// still missing.
    /// </summary>
    public void no_ads(){
        if(ads_obj == null){
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if(ads_obj != null){
            ads_obj.SendMessage("buy_remove_ads");
        }
    }
    
    /// <summary>
    /// Closing settings restores whichever screen was under it: the character preview on weapon
    /// selection, or the ad panel on the main menu.
    /// </summary>
    public void back_of_settings_pressed()
    {

                
                setting_menu_panel.SetActive(false);
                
                if(Weapon_Selection.activeInHierarchy)
                {
                    Weapon_Selection.SendMessage("make_character_enable");
                }

                if(main_menu_panel.activeInHierarchy)
                {
                    adv_panel.SetActive(true);
                }

    }
}

/// <summary>
/// Shows the unlocked or locked button for each level of the selected mission, based on how many
/// levels the player has unlocked overall.
/// </summary>
public class level_selection_locking : MonoBehaviour {


	int mission_selected;
	int levels_unlocked = 1;
	public GameObject[] unlocked_levels;
	public GameObject[] locked_levels;
	// Use this for initialization
	void OnEnable () {
		// Total levels unlocked across all missions.
		levels_unlocked = game_data.Instance.get_level_no();
		// Mission chosen on the main menu, shared through a static field.
		mission_selected = main_menu_1.mission_no;
		int critical_level = 1;
		// With 20 levels per mission and 25 unlocked: mission 1 gives 25 / 20 = 1, so 25 % 20 = 5
		// levels open; mission 2 gives 0 open; mission 0 falls to the else branch with 25, so all
		// 20 are open.
		if (levels_unlocked / mission_sel_locking.levels_in_mission == mission_selected)
			critical_level = levels_unlocked % mission_sel_locking.levels_in_mission;
		else if (levels_unlocked / mission_sel_locking.levels_in_mission < mission_selected)
			critical_level = 0;
		else
			critical_level = levels_unlocked;
		// Indices run from 1 to levels_in_mission, so both arrays need levels_in_mission + 1
		// entries and element 0 is not used.
		for (int i=1; i<=mission_sel_locking.levels_in_mission; i++) {
			if(i<=critical_level)
				unlocked_levels[i].SetActive(true);
			else
				unlocked_levels[i].SetActive(false);
			
			if(i>critical_level)
				locked_levels[i].SetActive(true);
			else
				locked_levels[i].SetActive(false);
			
		}
	}
}

/// <summary>
/// Loading screen that animates a "LOADING" label and loads a scene asynchronously, showing
/// progress until the new scene is activated.
/// </summary>
public class loading_text : MonoBehaviour {

	public UnityEngine.UI.Text loading_string;
	public GameObject[] objs;
	public UnityEngine.UI.Text percentage_loaded;
	public UnityEngine.UI.Image loading_bar;
	public UnityEngine.UI.Image loading_bar_bg;
	/// <summary>
	/// changer picks the label variant; looper counts frames between changes.
	/// </summary>
	private int changer =0;
	private int looper = 0;
	private bool loaded = false;
	private bool next_pressed = false;
	private int counter = 0;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Hides the objects in objs each time the screen opens, and clears loaded so the label
	/// animates again.
	/// </summary>
	void OnEnable()
	{
		loaded = false;
		if(objs.Length >0)
		{
			foreach(GameObject obj in objs)
			{
				if(obj != null)
				{
					obj.SetActive(false);
				}

			}
		}
	}
	// Update is called once per frame
	void Update () {
		// The label changes every 8 frames, so its speed depends on frame rate.
		looper +=1;
		if(looper >= 8)
		{
			looper = 0;
			changer+=1;
			assign_string();
		}
	}

	/// <summary>
	/// Entry point for loading a scene by name.
	/// </summary>
	public void start_loading(string scene_name)
	{
		StartCoroutine(AsynchronousLoad(scene_name));
	}

	/// <summary>
	/// Reloads the active scene through the same loader.
	/// </summary>
	public void start_loading_loaded()
	{
		string scene_name = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		StartCoroutine(AsynchronousLoad(scene_name));
	}
	/// <summary>
	/// Coroutine that starts the load, updates the bar and text each frame, and activates the scene
	/// after it has sat at 99% for 15 frames.
	/// </summary>
	IEnumerator AsynchronousLoad (string scene) {
		// Waits one frame before starting the load.
		yield return null;
		
		AsyncOperation ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene);
		// Holds activation so the scene loads only up to Unity's 0.9 progress mark and switches
		// only when allowed below.
		ao.allowSceneActivation = false;
		
		while (! ao.isDone && !loaded) {
			// [0, 0.9] > [0, 1]
			float progress = Mathf.Clamp01(ao.progress / 0.9f);
			// The bars show the raw 0..0.9 value, while the text uses progress rescaled to 0..1;
			// raw 0.45 fills the bar to 0.45 and reads "50%".
			loading_bar.fillAmount = ao.progress;
			loading_bar_bg.fillAmount = ao.progress;
			float progress_float = progress * 100;
			int percentage = (int) progress_float;
			
			// Activation is held, so progress stops at 0.9 once loading is done; that value
			// triggers the finishing step.
			if(ao.progress == 0.9f)
			{
				// counter counts frames spent at 0.9; on the 16th such frame the scene is
				// activated and the bars show full.
				if(counter >= 15)
				{
					loaded = true;
					percentage_loaded.text = "Done";
					loading_bar.fillAmount = 1.0f;
					loading_bar_bg.fillAmount = 1.0f;
					ao.allowSceneActivation = true;
				}
				else
				{
					loading_bar.fillAmount = 0.98f;
					loading_bar_bg.fillAmount = 0.98f;
					counter++;
					percentage_loaded.text = "99%";
				}
			}
			else
			{
				percentage_loaded.text = percentage.ToString() + "%";
			}
			yield return null;
		}
	}

	/// <summary>
	/// Records a press only after loading has finished.
	/// </summary>
	public void onlick_next_pressed()
	{
		if(loaded)
			next_pressed = true;
	}

	/// <summary>
	/// Cycles "LOADING ...", "LOADING ." and "LOADING .." as changer goes 0, 1, 2, then shows a
	/// completion message once loaded is set.
	/// </summary>
	public void assign_string()
	{
		if(!loaded)
		{
			if(changer%3 == 0)
			{
				loading_string.text = "LOADING ...";
			}
			else if(changer%3 ==1)
			{
				loading_string.text = "LOADING .";
			}
			else
			{
				loading_string.text = "LOADING ..";
			}
		}
		else
		{
			loading_string.text = "Wait! Loading Completed";
		}
	}
}

/// <summary>
/// Main menu controller: seeds default settings, shows the coin total, and switches between the
/// main menu, level selection, weapon selection, settings, store and exit prompts.
/// </summary>
public class main_menu_1 : MonoBehaviour {
	
	public UnityEngine.UI.Text coins_text;
	private bool isMusicMute;
	private bool isSoundMute;
	public GameObject close_btn;
	public GameObject[] anim;
	public GameObject level_selection_panel;
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject Weapon_Selection;
	int levels_unlocked = 1;
	public GameObject rate_us_panel;
	public GameObject adv_panel;
	public GameObject nec_panel;
	public GameObject want_to_rate;
	public GameObject share_panel;
	private int total_coins;
	private int level_no;
	GameObject ads_obj;
	/// <summary>
	/// Static so the level selection screen can read the chosen mission.
	/// </summary>
	public static int mission_no = 0;

	private bool once = false;

	// Use this for initialization
	void Start () {
		// The rate prompt defaults to 1, which makes exit show the rate popup.
		if(!PlayerPrefs.HasKey("yes_no_rate_us")) {
			PlayerPrefs.SetInt("yes_no_rate_us",1);
		}
		
		// Ads on menu actions are shown only when this key is 1; it is seeded as 0 when absent.
		if(!PlayerPrefs.HasKey("first_time")) {
			PlayerPrefs.SetInt("first_time",0);
		    
		}
		
		// music button
		
		
		if(PlayerPrefs.GetString("Music") == "yes")
		{
			// A stored "yes" means muted; any other value, including no stored value, means not
			// muted.
			isMusicMute = true;
		}
		else
		{
			isMusicMute = false;
		}
		
		// sound button
		if(PlayerPrefs.GetString("Sound") == "yes")
		{
			isSoundMute = true;
		}
		else
		{
			isSoundMute = false;
		}
		
		
		
		
		// Read from the game_data singleton, which must exist before this Start runs.
		level_no = game_data.Instance.get_level_no();

        
		if(GameObject.FindGameObjectWithTag("ads_obj") != null)
		{
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		// Keeps the screen on and locks landscape while the menu runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.LandscapeLeft;


            main_menu_panel.SetActive(true);

        // Missing key reads as 0 coins.
        total_coins = PlayerPrefs.GetInt("total_coins");
        coins_text.text = total_coins.ToString();
        adv_panel.SetActive(true);
	}

	public void play_btn_presssed()
	{

		
		main_menu_panel.SetActive(false);
		adv_panel.SetActive(false);
		level_selection_panel.SetActive(true);
		if(anim.Length>0)
		{
			foreach(GameObject obj in anim)
			{
				obj.SetActive(false);
			}
		}

		close_btn.SetActive(false);
	}

	public void show_pop_up()
	{
		rate_us_panel.SetActive(true);
	}
	
	/// <summary>
	/// Exit checks in order: a share panel if the player has rated, a one-time "want to rate"
	/// question if the flag is -1, the rate popup if the flag is 1, otherwise quit.
	/// </summary>
	public void exit()
	{
        // An ad request goes out first and the exit chain continues in the same call.
        if(read_date.dev_release && PlayerPrefs.GetInt("first_time")==1){
            show_ads();
		}
		// Set by rate_us_main_menu once the rate link is opened.
		if(PlayerPrefs.GetInt("rate_us_pressed")==1)
		{
			share_panel.SetActive(true);
		}
		else if(!once && PlayerPrefs.GetInt("yes_no_rate_us")== -1)
		{
			want_to_rate.SetActive(true);
			once = true;
		}
		else if(PlayerPrefs.GetInt("yes_no_rate_us")== 1)
		{
            show_pop_up();
		}
		else{
			Application.Quit();
		}
		
		
	}
	
	/// <summary>
	/// 1 agrees and opens the rate popup; 0 declines and quits; other values do nothing.
	/// </summary>
	public void yes_or_no(int temp)
	{
		if(temp == 1)
		{
			want_to_rate.SetActive(false);
			PlayerPrefs.SetInt("yes_no_rate_us",1);
			show_pop_up();
		}
		else if(temp == 0)
		{
			want_to_rate.SetActive(false);
			PlayerPrefs.SetInt("yes_no_rate_us",0);
			Application.Quit();
		}
	}
	
	public void more_game_pressed()
	{
		Application.OpenURL(links.more_games_link);
	}
	
	
	/// <summary>
	/// Stores the chosen level in game_data before opening weapon selection.
	/// </summary>
	public void level_btn_pressed(int level_no_pressed)
	{
        level_no = level_no_pressed;
        game_data.Instance.level_no = level_no;
        level_selection_panel.SetActive(false);
        if(read_date.dev_release && PlayerPrefs.GetInt("first_time")==1){
            show_ads();
		}
		Weapon_Selection.SetActive(true);
		adv_panel.SetActive(false);
	}
	
	public void back_of_level_selection_pressed()
	{
		
		level_selection_panel.SetActive(false);
		main_menu_panel.SetActive(true);
		close_btn.SetActive(true);
		adv_panel.SetActive(true);
	}
	
	// music button
	
	public void music_clicked(GameObject button_clicked)
	{
		// Flips the mute state, saves it as "yes" or "no", then asks the button to swap its
		// sprite.
		if (isMusicMute == false)
		{
		   isMusicMute = true;
		   PlayerPrefs.SetString ("Music", "yes");
		}
		else
		{
		   isMusicMute = false;
		   PlayerPrefs.SetString("Music", "no");
		}


		// The button object must have a handler for this message.
		button_clicked.SendMessage ("sprite_swap");
	}
	
	
	
	// sound button
	public void sound_clicked(GameObject sound_btnClicked)
	{
		
		if (isSoundMute == false)
		{
		   isSoundMute = true;
		   PlayerPrefs.SetString ("Sound", "yes");
		}
		else
		{
		   isSoundMute = false;
		   PlayerPrefs.SetString("Sound", "no");
		}
		sound_btnClicked.SendMessage ("sprite_swap2");
	}

	/// <summary>
	/// Sends nothing when no ads object was found in Start.
	/// </summary>
	public void show_ads()
	{
		if(ads_obj != null)
		{
			ads_obj.SendMessage ("start_ad");
		}
	}
	/// <summary>
	/// Opens the store and hides the character preview when weapon selection is showing.
	/// </summary>
	public void nec_open()
	{
		if(!nec_panel.activeSelf)
		nec_panel.SetActive(true);

		if(Weapon_Selection.activeInHierarchy)
		{
			Weapon_Selection.SendMessage("make_character_disable");
		}
	}
	
	public void close_btn_rate_us()
	{
		Application.Quit();
	}
	
	public void close_btn_share_us()
	{
		Application.Quit();
	}
	
	public void rate_us_main_menu()
	{
		PlayerPrefs.SetInt("rate_us_pressed",1);
		Application.OpenURL (links.rate_us_link);
	}
	
	public void simple_share()
	{
		Share share_obj = FindObjectOfType(typeof(Share)) as Share;

		share_obj.share_game();
	}
	
	public void fb_link()
	{
	}
	
	public void privacy_link ()
	{
	}
	
	public void update_coins()
	{
        coins_text.text = PlayerPrefs.GetInt("total_coins").ToString();
		
	}
	
	public void close_share_btn()
	{
		share_panel.SetActive(false);
	    Application.Quit();
	}
	
	/// <summary>
	/// Looks the ads object up again if it was missing at Start.
	/// </summary>
	public void remove_adds()
	{
        if(ads_obj == null){
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if(ads_obj != null){
            ads_obj.SendMessage("buy_remove_ads");
        }
	}

    /// <summary>
    /// May request an ad before opening settings, under the same "first_time" rule as level
    /// selection.
    /// </summary>
    public void setting_btn_pressed()
    {
        if (read_date.dev_release && PlayerPrefs.GetInt("first_time") == 1)
        {
            show_ads();
        }
        
        setting_menu_panel.SetActive(true);
    }

}

/// <summary>
/// Shows each of the three mission buttons as unlocked or locked from the saved count of unlocked
/// levels.
/// </summary>
public class mission_sel_locking : MonoBehaviour {

	public GameObject[] mission_locked;
	public GameObject[] mission_unlocked;
	int levels_unlocked = 1;
	/// <summary>
	/// Static level count per mission, also used by level_selection_locking.
	/// </summary>
	public static int levels_in_mission = 20;
	// Use this for initialization
	void OnEnable () {

		// Missing key reads as 0, so only the first mission opens.
		levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");


		// Number of fully completed missions; for example, 45 levels with 20 per mission gives 2.
		int temp = levels_unlocked / levels_in_mission;

		// The loop always covers three missions, so both arrays need at least three entries;
		// mission i is open when i <= temp, so with temp 2 all three open.
		for(int i=0; i<3; i++)
		{

			if(i<=temp)
			{
				mission_unlocked[i].SetActive(true);
				mission_locked[i].SetActive(false);
			}
			else
			{
				mission_unlocked[i].SetActive(false);
				mission_locked[i].SetActive(true);
			}
		}

	}

}

/// <summary>
/// Shows one panel from games_panels at a time, advancing to the next each time the object is
/// shown.
/// </summary>
public class more_games : MonoBehaviour {
	
	public GameObject[] games_panels;

	/// <summary>
	/// Static, so the rotation continues across instances and scene loads for the rest of the
	/// session.
	/// </summary>
	static int counter = 0;
	bool first_time = true;
	// Use this for initialization
	void Start () {
		// With three panels, successive showings go 0, 1, 2, 0.
		first_time = false;
		if(counter>=games_panels.Length)counter = 0;
		disbable_all_games_panels();
		games_panels[counter].SetActive(true);
		counter++;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable()
	{
		// Skips the first OnEnable, which runs before Start; Start does the first showing.
		if(first_time)return;
		if(counter>=games_panels.Length)counter = 0;
		disbable_all_games_panels();
		games_panels[counter].SetActive(true);
		counter++;
	}


	/// <summary>
	/// Hides every panel so exactly one is visible after the next activation.
	/// </summary>
	public void disbable_all_games_panels()
	{
		for(int i=0; i<games_panels.Length; i++)
		{
			games_panels[i].SetActive(false);
		}
	}


}

/// <summary>
/// Coin store panel: fills in pack amounts and prices, forwards purchase requests to the ads
/// object, and restores the previous screen when closed.
/// </summary>
public class nec_selection : MonoBehaviour {
	
	public GameObject adv_panel;
	public GameObject main_menu_panel;
	public int[] coins_count;
	public string[] buy_prices;
	public UnityEngine.UI.Text[] pack_coins_text_fields;
	public UnityEngine.UI.Text[] pack_price_text_fields;
	
	/// <summary>
	/// Static, so it is shared by every instance.
	/// </summary>
	public static int pack_one_coins;
	
	public GameObject weapon_selection_panel;
	
	public GameObject settings_panel;


	GameObject prev_panel;
	GameObject ads_obj;
	// Use this for initialization
	void Start () {
		// Runs again after Awake, so the ads object has another chance to be found.
		assign_values();
		ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
	}
	
	/// <summary>
	/// Fills the labels before the first frame.
	/// </summary>
	void Awake()
	{
		assign_values();
	}
	
	public void ok_pressed()
	{
		if(main_menu_panel!=null)
		{
		if(adv_panel!=null && main_menu_panel.activeInHierarchy)
		{
			adv_panel.SetActive(true);
		}
		}
		
		// The character preview comes back only when weapon selection is visible and settings is
		// not covering it.
		if(weapon_selection_panel.activeInHierarchy && !settings_panel.activeInHierarchy)
	    {
			weapon_selection_panel.SendMessage("make_character_enable");
		}

		this.gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Refreshes every show_values display in the scene.
	/// </summary>
	void show_val()
	{
		
		show_values[] all_show_values = FindObjectsOfType(typeof(show_values)) as show_values[];
		
		foreach(show_values obj  in all_show_values)
		{
			obj.show();
		}
	}
	
	public void set_prev_panel(GameObject setter_obj)
	{
		prev_panel = setter_obj;
	}
	
	
	/// <summary>
	/// Each pack method first registers this object as the callback target and then requests the
	/// purchase; the order matters because the target is sent before the buy.
	/// </summary>
	public void buy_coins_pack_one()
	{
		Debug.Log("pack one");
		if(ads_obj == null){
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		if(ads_obj !=null )
		{
			// The handler receives this GameObject so it can report back after the purchase.
			ads_obj.SendMessage("get_callback_gameobject",this.gameObject);
			ads_obj.SendMessage("buy_cash_pack_1");
		}

	}
	public void buy_coins_pack_two()
	{
		Debug.Log("pack two");
		if(ads_obj == null){
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		if(ads_obj !=null )
		{
			ads_obj.SendMessage("get_callback_gameobject",this.gameObject);
			ads_obj.SendMessage("buy_cash_pack_2");
		}
		
	}
	
	
	public void buy_coins_pack_three()
	{
		Debug.Log("pack three");
		if(ads_obj == null){
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		if(ads_obj !=null )
		{
			ads_obj.SendMessage("get_callback_gameobject",this.gameObject);
			ads_obj.SendMessage("buy_cash_pack_3");
		}
		
	}
	
	
	public void buy_coins_pack_fourth()
	{
		Debug.Log("pack fourth");
		if(ads_obj == null){
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		if(ads_obj !=null )
		{
			ads_obj.SendMessage("get_callback_gameobject",this.gameObject);
			ads_obj.SendMessage("buy_cash_pack_4");
		}
		
	}
	
	
	public void buy_coins_pack_fifth()
	{
		Debug.Log("pack fifth");
		if(ads_obj == null){
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		if(ads_obj !=null )
		{
			ads_obj.SendMessage("get_callback_gameobject",this.gameObject);
			ads_obj.SendMessage("buy_cash_pack_5");
		}
		
	}



	/// <summary>
	/// coins_count and buy_prices must be at least as long as their matching text arrays, since
	/// they are indexed by the text arrays' lengths.
	/// </summary>
	public void assign_values()
	{
		// Each label gets the coin amount at the same index.
		for(int i=0; i<pack_coins_text_fields.Length; i++)
		{
			pack_coins_text_fields[i].text = coins_count[i].ToString();
		}
		for(int i=0; i<pack_price_text_fields.Length; i++)
		{
			pack_price_text_fields[i].text = buy_prices[i];
		}
		if(ads_obj == null){
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		if(ads_obj !=null )
		{
			ads_obj.SendMessage("get_values_of_coins");
		}

	}

	public void remove_ads(){
		if(ads_obj == null){
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		if(ads_obj !=null )
		{
			ads_obj.SendMessage("buy_remove_ads");
		}
	}
}

/// <summary>
/// Shows the configured price on an optional label.
/// </summary>
public class purchase_meta : MonoBehaviour {
	public UnityEngine.UI.Text text_label;

	public int number_of_items;
	
	
	public int price;
	// Use this for initialization
	void Start () {
	 if(text_label != null)
		text_label.text = price.ToString();
	}
	
}

/// <summary>
/// Sets the attached Text to a random entry from texts when the object starts.
/// </summary>
public class show_random_texts : MonoBehaviour {

	public string[] texts;
	UnityEngine.UI.Text my_text;
	int random_number;

	// Use this for initialization
	void Start () {
		if(gameObject.GetComponent<UnityEngine.UI.Text>()!= null)
			my_text = gameObject.GetComponent<UnityEngine.UI.Text>();

		// The integer Random.Range excludes its maximum, so the index runs from 0 to texts.Length
		// - 1.
		random_number = Random.Range(0,texts.Length);
	
		my_text.text = texts[random_number];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/// <summary>
/// Displays a single stored count chosen by type, reading PlayerPrefs again on every refresh.
/// </summary>
public class show_values : MonoBehaviour {

	public UnityEngine.UI.Text text;
	
	int total_str;
	
	int coins_count;
	int medic;
	int airstrike;

	public enum value_type { coins, stars , medic, airstrike };
	
	public value_type type;
	// Use this for initialization
	void Awake () {
		// These reads are overwritten by show, which reads the key for the chosen type again.
		coins_count = PlayerPrefs.GetInt("total_coins");
		airstrike = PlayerPrefs.GetInt("air_strike_count");
		medic = PlayerPrefs.GetInt("medic_pack_count");
		show();
	}

	void Start()
	{
		show();
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Refreshing on each enable keeps the number current after purchases made while the panel was
	/// hidden.
	/// </summary>
	void OnEnable()
	{
		show();
	}

	/// <summary>
	/// Missing keys display as 0.
	/// </summary>
	public void show()
	{
		if(type == value_type.coins)
		{
			coins_count = PlayerPrefs.GetInt("total_coins");
			text.text = coins_count.ToString();
		}
		else if (type == value_type.airstrike)
		{
			airstrike = PlayerPrefs.GetInt("air_strike_count");
			text.text = airstrike.ToString();
		
		}
		else if( type == value_type.medic)
		{
			medic = PlayerPrefs.GetInt("medic_pack_count");
			text.text = medic.ToString();
			
		}
		else if( type == value_type.stars)
		{
			cal_stars();
			text.text = total_str.ToString();
		}
		else
		{
			Debug.Log("select your type");
		}

	}

	public void cal_stars()
	{

	}
}
