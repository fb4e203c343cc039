/*
 * Runs the in-game canvas: pausing, help, end-of-level results, coin rewards, rate/share prompts
 * and scene changes through a loading panel. A level end enters through game_ended; on a win it
 * calls calculate_scores, which may unlock the next level, adds coins to the "total_coins"
 * PlayerPrefs key and shows the result panels, then the rate or share prompts may follow via
 * check_is_heyzap_avail. Coin totals live in PlayerPrefs, so the reward and share bonuses change
 * the stored value as well as the local fields. Pause and help set Time.timeScale to 0, and only
 * the matching resume or home methods set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// this is attached with canvas to control ingame ui
/// </summary>
public class IngameGui : MonoBehaviour
{
    /// <summary>
    /// Static, so the count survives scene reloads during a run; check_is_heyzap_avail increments
    /// it before testing it for oddness.
    /// </summary>
    public static int rate_us_iterator=1;
    public static int ads_counter=0;
    public GameObject ingame_panel,level_fail_panel,level_success_panel,loading_panel,pause_panel,rate_us_panel,share_us_panel,want_to_rate,doubled_panel,share_added_coins,adv_panel,help_panel,controls;
    public Text game_end_total_coins,game_end_total_time,game_end_enemies_killed,double_coins_text;

    int  total_coins;
    private bool game_status;
    public float time_remain;
    int level_no;
    public Text time_remain_text;
    GameObject ads_obj;
    private bool should_show_rate_us;
    private bool once=false;
    private bool game_ended_bool=false;
    private float time_taken_to_com_level=0;
    private GameManager game_manager_script;
    private int enemies_killed;
    private int level_coins;

	// Use this for initialization
	void Start ()
	{
        // Needs an object tagged "Ingamegui" that carries a GameManager.
        game_manager_script = GameObject.FindGameObjectWithTag("Ingamegui").GetComponent<GameManager>();
        // Start runs after Awake, so this value replaces the one read from get_level_no in Awake.
        level_no=game_data.Instance.level_no;
        game_ended_bool=false;
        // PlayerPrefs.GetInt returns 0 when the key has never been saved.
        total_coins=PlayerPrefs.GetInt("total_coins");
        // The ads object is optional; show_ads and remove_adds check for null before messaging it.
        if(GameObject.FindGameObjectWithTag("ads_obj")!=null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
    }

    private void Awake()
    {
        level_no=game_data.Instance.get_level_no();
        game_ended_bool=false;
        time_taken_to_com_level = 0;
        time_remain=0;
    }
	
	// Update is called once per frame
	void Update ()
	{
        
    }

    /// <summary>
    /// reload current level
    /// </summary>
    public void restart_btn_pressed()
    {
        loading_panel.SetActive(true);
        // SendMessage needs a receiver method of this name on the loading panel.
        loading_panel.SendMessage("start_loading_loaded");
    }

    /// <summary>
    /// resume time and load main menu
    /// </summary>
    public void home_btn_pressed()
    {
        loading_panel.SetActive(true);
        loading_panel.SendMessage("start_loading","main_menu");
        Time.timeScale=1;
    }

    /// <summary>
    /// increment level_no by one and load that level
    /// </summary>
    public void next_btn_pressed()
    {
        level_no = level_no + 1;
        // Past the last level (for example 21 + 1 = 22) it goes to the main menu, and game_data is
        // not updated.
        if (level_no == 22)
        {
            loading_panel.SetActive(true);
            loading_panel.SendMessage("start_loading", "main_menu");
            return;
        }
        game_data.Instance.level_no =level_no;
        loading_panel.SetActive(true);
        // The loading argument is always "1"; the new level is passed only through
        // game_data.Instance.level_no.
        loading_panel.SendMessage("start_loading", "1");
    }

    /// <summary>
    /// if game ended show success or fail
    /// </summary>
    /// <param name="status">if player wins or not</param>
    public void game_ended(bool status)
    {
        game_ended_bool = true;
        game_status = status;
        if(status)
        {
            calculate_scores();
            // GetInt defaults to 0, so this prompt appears only on a level 2 win after
            // "yes_no_rate_us" has been stored as -1, and only once per scene instance.
            if (level_no == 2 && once == false && PlayerPrefs.GetInt("yes_no_rate_us") == -1)
            {
                want_to_rate.SetActive(true);
                check_is_heyzap_avail();
                once = true;
            }
            // After the player answers yes in yes_or_no, every later win reaches the rate/share
            // check.
            if (PlayerPrefs.GetInt("yes_no_rate_us") == 1)
            {
                check_is_heyzap_avail();
            }

        }
        else
        {
            level_fail_panel.SetActive(true);
        }
    }

    public void calculate_scores()
    {
        if (PlayerPrefs.GetInt("first_time") == 0)
        {
            PlayerPrefs.SetInt("first_time", 1);
        }
        show_ads();
        total_coins = PlayerPrefs.GetInt("total_coins");
       enemies_killed = GameManager.total_enemies_killed;
        // One kill per ten units of remaining time earns 6 marks, otherwise 3; for example,
        // time_remain 95 gives 9.5, so 10 kills earn 6.
        float temp = time_remain / 10;
        int marks;
        if (enemies_killed >= temp)
        {
            marks = 2 * 3;
        }
        else
        {
            marks = 3; // 3 is for finishig the task
        }
        level_coins = level_coins + marks;

        if (game_status)
        {
            int levels_unlocked = game_data.Instance.get_level_no();
            // Only a first clear of the newest level unlocks the next one and replaces level_coins
            // with 15 + 5 × level_no (level 3 gives 30), dropping the marks; replays keep only the
            // marks.
            if (level_no >= levels_unlocked)
            {
                level_coins = 15 + level_no * 5;
                levels_unlocked++;
                game_data.Instance.set_level_no(levels_unlocked);
            }
            total_coins = total_coins + level_coins;
            PlayerPrefs.SetInt("total_coins", total_coins);
            ingame_panel.SetActive(false);
            pause_panel.SetActive(false);
            level_success_panel.SetActive(true);
            adv_panel.SetActive(true);
            game_end_total_coins.text = level_coins.ToString();
            // Shows the time as minutes:seconds, so 125 shows as "02:05".
            string time_text = string.Format("{0:00}:{1:00}", Mathf.FloorToInt(time_remain / 60F), Mathf.FloorToInt(time_remain) % 60);
            game_end_total_time.text = time_text;
            game_end_enemies_killed.text = enemies_killed.ToString();
        }
        else
        {
            ingame_panel.SetActive(false);
            pause_panel.SetActive(false);
            level_fail_panel.SetActive(true);
            adv_panel.SetActive(true);
        }
    }

    /// <summary>
    /// show ads
    /// </summary>
    public void show_ads()
    {
        if(ads_obj!=null)
        {
            ads_obj.SendMessage("start_ad");
        }
    }

    /// <summary>
    /// show the rate us or share prompt
    /// </summary>
    public void check_is_heyzap_avail()
    {
        rate_us_iterator++;
        // The rate panel is offered until rate_us_pressed saves the key. After that, the share
        // panel appears only on odd iterator values, so every other call, until share_game saves
        // "share_us_propmt".
        if(PlayerPrefs.GetInt("rate_us_pressed",0)==0)
        {
            //show rate us panel
            should_show_rate_us = true;
            rate_us_panel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("share_us_propmt", 0) == 0 && rate_us_iterator%2==1)
        {
            should_show_rate_us = false;
            rate_us_panel.SetActive(false);
            share_us_panel.SetActive(true);

        }else
        {
            //close all the panels
            rate_us_panel.SetActive(false);
            share_us_panel.SetActive(false);
        }
    }


    /// <summary>
    /// 1 means yes and 0 means no; any other value does nothing. A "no" stores 0, so neither rate
    /// check in game_ended passes again.
    /// </summary>
    public void yes_or_no(int temp)
    {
        if(temp==1)
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 1);
            check_is_heyzap_avail();
        }else if(temp==0)
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 0);
        }
    }

    public void game_pause()
    {
        //pause game
        show_ads();
        // The ad request is sent before time is frozen; resume_pressed sets timeScale back to 1.
        Time.timeScale = 0;
        pause_panel.SetActive(true);
        adv_panel.SetActive(true);
    }

    public void resume_pressed()
    {
        Time.timeScale = 1;
        pause_panel.SetActive(false);
        adv_panel.SetActive(false);
    }

    public void rate_us_pressed()
    {
        //redirect on play store
        PlayerPrefs.SetInt("rate_us_pressed",1);
        Application.OpenURL(links.rate_us_link);
        rate_us_panel.SetActive(false);
    }

    public void rate_us_clossed()
    {
        rate_us_panel.SetActive(false);
    }

   public void update_time_gui()
    {
        // Once the game has ended, the clock label stops updating.
        if (game_ended_bool)
            return;

        string text = Mathf.Floor(time_remain / 60).ToString("00") + ":" + (Mathf.FloorToInt(time_remain) % 60).ToString("00");

        time_remain_text.text = text;
        // Records the last time value shown while the level was running.
        time_taken_to_com_level = time_remain;
    }

    public void reward_video_add_coins()
    {
        // The stored total gets the current level_coins once, and then the shown amount doubles.
        // With 30 coins, 30 is added and 60 is shown; a second call would add 60.
        int c = PlayerPrefs.GetInt("total_coins");
        c += level_coins;
        PlayerPrefs.SetInt("total_coins",c);
        doubled_panel.SetActive(true);
        level_coins = level_coins + level_coins;
        double_coins_text.text = (level_coins).ToString();
        game_end_total_coins.text =(level_coins).ToString();
    }

    public void share_game()
    {
        PlayerPrefs.SetInt("share_us_propmt", 1);
        Share share;
        // Uses the first active Share found in the scene.
        share = FindObjectOfType(typeof(Share)) as Share;
        share.share_game();
        // The share bonus is granted as soon as sharing is called, and the prompt flag is saved
        // first, so the panel is not offered again.
        share_add_coins();
        share_us_panel.SetActive(false);
        share_added_coins.SetActive(true);
    }

    public void simple_share()
    {
        Share share;
        share = FindObjectOfType(typeof(Share)) as Share;
        share.share_game();
    }

    public void share_add_coins()
    {
        int c = PlayerPrefs.GetInt("total_coins");
        c = c + 100;
        PlayerPrefs.SetInt("total_coins", c);
        total_coins = total_coins + 100;
        // Writes the running coin total into the label that calculate_scores filled with the
        // level's coins.
        game_end_total_coins.text = (total_coins).ToString();
    }

    public void share_close_btn()
    {
        share_us_panel.SetActive(false);
    }
    public void ok_pressed_doubled()
    {
        doubled_panel.SetActive(false);
    }

    public void ok_pressed_share_added_coins()
    {
        // Closes the share prompt along with its confirmation panel.
        share_us_panel.SetActive(false);
        share_added_coins.SetActive(false);
    }

    public void fb_link()
    {
    }

    public void open_help_panel()
    {
        // Freezes game time while help is open; resume_help sets it back to 1.
        Time.timeScale = 0;
        help_panel.SetActive(true);
    }

    public void resume_help()
    {
        help_panel.SetActive(false);
        Time.timeScale = 1;
    }

    public void simple_rate_us()
    {
        Application.OpenURL(links.rate_us_link);
    }

    public void make_controls_false()
    {
        //permanet hide onscreen joystick
        controls.SetActive(false);
    }

    public void remove_adds()
    {
        // Looks up the ads object again if it was missing at Start.
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }
}
