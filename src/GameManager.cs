/*
 * Runs one level scene: it turns on the stored gun, starts a GameTimer, wires the pause, resume,
 * restart, next and menu buttons, and plays the battle music. Each frame it counts the objects
 * tagged "Enemies" to show kills. When none remain it opens the game-over dialog as a win and
 * unlocks the next level. The shared flags Constants.isgameover and Constants.Isgamepaused gate
 * both this class and GameTimer. Once the game is over, it stops the music, requests an
 * interstitial ad once and counts the score up to Constants.gunpoints.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public Button Restart_gameOver, Mainmenu_gameover, Mainmenu_pause,
    Restart_gamepause, Next_button, Resume_button, Pause_button;
    public Text text_kill, text_cash, text_time, text_kill_gameover;

    /// <summary>
    /// Candidate guns; only the one whose name equals the "GunName" preference is activated, and
    /// the others keep whatever active state the scene gives them.
    /// </summary>
    public Transform[] weapons;
    public GameObject game_pause_dialog, game_over_dialog;
    public AudioClip button_clicksound, battle_sound, pointsound, gameOverSound;
    protected AudioSource battlesource, click_source, scoreSource;
    public Sprite gameCompleteimage;

    /// <summary>
    /// Static so GameTimer can read a level's limit; both arrays are indexed by the loaded scene
    /// index minus 3, so scene 3 gets 140 seconds and 4 enemies.
    /// </summary>
    public static int[] timeperlevel;
    private int[] enemiesperlevel;

    private int scorecounter;
    /// <summary>
    /// Makes the interstitial request happen only once per game over, even though the game-over
    /// branch runs every frame.
    /// </summary>
    private bool showad;

    private float counterRate;

    private GameTimer gametimer;
    public Text pointcounter;


    void OnEnable()
    {
        foreach (Transform obj in weapons)
        {
            if (obj.name == PlayerPrefs.GetString("GunName"))
            {
                obj.gameObject.SetActive(true);
            }
        }
    }
    void Start()
    {
        scorecounter = 0;
        Constants.isgameover = false;
        Constants.Isgamepaused = false;
        // Values are in seconds.
        timeperlevel = new int[10] { 140, 150, 160, 160, 200, 160, 180, 200, 220, 240 };
        enemiesperlevel = new int[5] { 4, 6, 8, 8, 12 };

        // The level's limit must reach the timer before Start_timer, which reads it.
        gametimer = Createtimer(timeperlevel[Application.loadedLevel - 3]);

        gametimer.Start_timer();
        click_source = this.transform.gameObject.AddComponent<AudioSource>();
        click_source.rolloffMode = AudioRolloffMode.Logarithmic;

        scoreSource = this.transform.gameObject.AddComponent<AudioSource>();
        scoreSource.clip = pointsound;
        scoreSource.rolloffMode = AudioRolloffMode.Logarithmic;

        // Unlike the two sources added above, the music source must already exist on this object.
        battlesource = transform.GetComponent<AudioSource>();
        battlesource.loop = true;
        battlesource.clip = battle_sound;
        battlesource.Play();
        battlesource.volume = .18f;

        Pause_button.onClick.AddListener(() =>
        {
            Pause_buttonclick();
        });
        Resume_button.onClick.AddListener(() =>
        {
            Resume_buttonclick();
        });
        Mainmenu_pause.onClick.AddListener(() =>
        {
            Mainmenu_buttonClick();
        });
        Mainmenu_gameover.onClick.AddListener(() =>
        {
            Mainmenu_buttonClick();
        });
        Restart_gameOver.onClick.AddListener(() =>
        {
            Restart_buttonclick();
        });
        Restart_gamepause.onClick.AddListener(() =>
        {
            Restart_buttonclick();
        });
        Next_button.onClick.AddListener(() =>
        {
            Next_buttonClick();
        });
        if (Application.platform == RuntimePlatform.Android)
        {
            AdmobAd.Instance().HideBannerAd();
            adstest.Instance.CacheLeadbolt();
        }
    }


    void Update()
    {

        if (!Constants.isgameover && !Constants.Isgamepaused)
        {
            GameObject[] remain_enemies = GameObject.FindGameObjectsWithTag("Enemies");
            // Kills are the level's enemy total minus those still tagged in the scene, e.g. 6
            // total with 2 left shows "4 / 6".
            text_kill.text = (enemiesperlevel[Application.loadedLevel-3] - remain_enemies.Length).ToString() + " / " + enemiesperlevel[Application.loadedLevel - 3];
            Constants.totalenemieskilled = enemiesperlevel[Application.loadedLevel - 3] - remain_enemies.Length;

            if (remain_enemies.Length == 0)
            {
                game_over_dialog.SetActive(true);

                game_over_dialog.GetComponent<Image>().sprite = gameCompleteimage;
                Constants.isgameover = true;

                // "levels" holds how many levels are unlocked; finishing scene 3 while it is 1
                // gives 1 <= 1, so it becomes 2, and replaying an earlier level never lowers it.
                if (PlayerPrefs.GetInt("levels", 1) <= Application.loadedLevel - 2)
                {
                    PlayerPrefs.SetInt("levels", Application.loadedLevel - 1);
                }

                if (Application.loadedLevel >= 7)
                {
                    // From scene 7 on, the same dialog child that Time_up_dialog hides is hidden
                    // after a win.
                    game_over_dialog.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                }

                AudioSource.PlayClipAtPoint(gameOverSound, transform.position);


                gametimer.Pause_time();
                // "Seconds" is the elapsed time GameTimer stores each frame, so 125 shows "2: 5
                // Sec".
                game_over_dialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = (PlayerPrefs.GetInt("Seconds") / 60).ToString() + ": " + (PlayerPrefs.GetInt("Seconds") % 60) + " Sec";
                game_over_dialog.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = Constants.totalenemieskilled.ToString();
            }

        }
        if (Constants.isgameover)
        {

            if (battlesource.isPlaying)
            {
                battlesource.Stop();
            }
            if (!showad)
            {
                AdmobAd.Instance().LoadInterstitialAd(false);// show ad
                showad = true;
            }
            // The score climbs by one point each frame until it reaches gunpoints, and a point sound
            // keeps replaying.
            if (Constants.gunpoints > scorecounter)
            {
                if (!scoreSource.isPlaying)
                {
                    scoreSource.GetComponent<AudioSource>().PlayOneShot(pointsound);
                }
                scorecounter++;
                pointcounter.text = scorecounter.ToString();
            }
        }



    }
    /// <summary>
    /// Called by GameTimer when time runs out; it hides the same dialog child as a win on the last
    /// level, and shows this level's kills.
    /// </summary>
    public void Time_up_dialog()
    {

        game_over_dialog.SetActive(true);
        // Setting this first stops GameTimer from calling again and stops Update from recounting
        // kills.
        Constants.isgameover = true;
        gametimer.Pause_time();
        game_over_dialog.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
        game_over_dialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = (PlayerPrefs.GetInt("Seconds") / 60).ToString() + ": " + (PlayerPrefs.GetInt("Seconds") % 60) + " Sec";
        game_over_dialog.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = Constants.totalenemieskilled.ToString();
    }
    public void Resume_buttonclick()
    {
        Constants.Isgamepaused = false;
        game_pause_dialog.SetActive(false);
        click_source.GetComponent<AudioSource>().PlayOneShot(button_clicksound);
        battlesource.Play();
        // The timer adds the time spent paused to its offset, so the pause does not use up level
        // time.
        gametimer.Resume_time();
        if (Application.platform == RuntimePlatform.Android)
        {
            AdmobAd.Instance().HideBannerAd();
        }
    }
    public void Restart_buttonclick()
    {
        if (Application.platform == RuntimePlatform.Android)
			{
				
				StartCoroutine(adstest.Instance.ShowLeadboltInterstitial());
				
			}
        click_source.GetComponent<AudioSource>().PlayOneShot(button_clicksound);
        // Reloads the current scene, which runs Start again and resets the score and flags.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Next_buttonClick()
    {
        if (Application.platform == RuntimePlatform.Android)
			{
				
				adstest.Instance.ShowChartboost();
				
			}
        click_source.GetComponent<AudioSource>().PlayOneShot(button_clicksound);
        Application.LoadLevel(2);
    }
    public void Mainmenu_buttonClick()
    {
        click_source.GetComponent<AudioSource>().PlayOneShot(button_clicksound);
        Application.LoadLevel(0);
    }
    public void Pause_buttonclick()
    {
        Constants.Isgamepaused = true;
        game_pause_dialog.SetActive(true);
        battlesource.Stop();
        gametimer.Pause_time();
        click_source.GetComponent<AudioSource>().PlayOneShot(button_clicksound);
        if (Application.platform == RuntimePlatform.Android)
        {
            AdmobAd.Instance().ShowBannerAd();
        }
    }

    /// <summary>
    /// Creates a separate object holding the timer and gives it its limit; the caller still has to
    /// call Start_timer.
    /// </summary>
    private GameTimer Createtimer(int t)
    {
        GameObject obj = new GameObject("Game Time");
        GameTimer script = obj.AddComponent<GameTimer>();
        script.InitTimer(t);
        return script;
    }
}
