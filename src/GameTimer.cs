/*
 * Counts down a level's time limit against Time.timeSinceLevelLoad and leaves out any time spent
 * paused. Each frame it shows the remaining time on "TimerText" and saves the elapsed seconds
 * under "Seconds". When the limit passes during play, it calls Time_up_dialog on the GameManager
 * of "Main Camera". InitTimer must come before Start_timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTimer : MonoBehaviour
{

	private float offset_time;
	private float time_limit;
    private float pause_time;
    private float pause_offset;
    private bool paused_time;
    public float current_time;
    bool start_timer;
    GameObject timer_text;
    int time_left;

    void Start()
    {
       timer_text=GameObject.Find("TimerText");
    }
    void Update()
    {
        time_left = GameManager.timeperlevel[Application.loadedLevel - 3] - (int)current_time;
        timer_text.GetComponent<Text>().text = (time_left / 60).ToString() + ": " + (time_left % 60) ;
        PlayerPrefs.SetInt("Seconds", (int)current_time);
        if (TimerCompleted() && !Constants.isgameover && !Constants.Isgamepaused)
        {
            GameObject.Find("Main Camera").GetComponent<GameManager>().Time_up_dialog();

        }
    }

	public void InitTimer(int timeDuration)
	{
		
        this.time_limit = timeDuration;
	}

    public void Start_timer()
    {
        start_timer = true;
        // Deadline in level time; starting at 2 s with a 140 s limit gives 142.
        offset_time = time_limit + Time.timeSinceLevelLoad;
    }
    public void Pause_time()
    {
        paused_time = true;
        pause_offset = Time.timeSinceLevelLoad;
    }
    public void Resume_time()
    {
        paused_time = false;
        // Adds up the length of every pause.
        pause_time += Time.timeSinceLevelLoad - pause_offset;
    }
    public bool TimerCompleted()
    {
        if (!paused_time && start_timer)
        {
            if (offset_time > Time.timeSinceLevelLoad - pause_time)
            {
                // With offset 142 and 10 s paused, at 52 s this gives 140 - (152 - 52) = 40 s
                // elapsed.
                current_time = time_limit - ( ( offset_time + pause_time ) - Time.timeSinceLevelLoad );
                return false;
            }
            else
                return true;
        }
        else
        {
            // While paused or not started, the timer never reports completion and current_time
            // stays frozen.
            return false;
        }
    }

    
}
