/*
 * Handles the Escape key each frame while no dialogue is open. On level 1 it shows the rate-us
 * object once if the RateUs preference is 0, or quits otherwise; on any other level it loads the
 * previous level.
 */
using UnityEngine;

public class EscapeScript : MonoBehaviour
{	
    public GameObject rateUs;
	public int CurrentLevel = 1;
	/// <summary>
	/// Static, so it is shared across scenes; LevelChange clears it on Start, and the music and
	/// sound buttons ignore clicks while it is true.
	/// </summary>
	public static bool isRatus = false;
	
	void Awake()
	{
		// The screen stays on while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (!AppController.isDialogue)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (CurrentLevel == 1)
                {
                    if (PlayerPrefs.GetInt("RateUs") == 0)
                    {
                        Debug.Log("Escape");
                        if (!isRatus)
                        {
                            rateUs.SetActive(true);
                            isRatus = true;
                        }
                    }
                    else
                    {
                        Application.Quit();
                    }
                }
                else
                {
                    // The decrement also lowers CurrentLevel on this component before loading, so
                    // from level 3 it loads level 2.
                    Application.LoadLevel(CurrentLevel -= 1);
                }
            }
        }
	}
}
