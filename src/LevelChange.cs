/*
 * Loads scene LevelNumber when this object's 2D collider is clicked, unless a dialogue or the
 * rate-us panel is open or onAnimationChange is set. On the main menu it first shows a Chartboost
 * interstitial if one is available, or else the AdMob one from the object named AdMob.
 */
using UnityEngine;
using ChartboostSDK;
public class LevelChange : MonoBehaviour {

	public bool onAnimationChange;
	public int LevelNumber = 1;
	public bool isMainMenu;
	// Use this for initialization
	void Start () {
		// Clears the rate-us flag whenever a scene with this component starts, so clicks are
		// accepted again.
		EscapeScript.isRatus = false;
		
	}
	
	// Update is called once per frame
	void Update () {
        if (!AppController.isDialogue)
        {
            if (!EscapeScript.isRatus && !onAnimationChange && Utility.isClicked_2D(GetComponent<Collider2D>()))
            {
                if (isMainMenu)
                {
                        if (Chartboost.hasInterstitial(CBLocation.Static))
                        {
                            Chartboost.showInterstitial(CBLocation.Static);
                        }
                        else
                        {
                            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                        }

                    Application.LoadLevel(LevelNumber);
                    Utility.SoundPollInitCall();
                }
                else
                {

                    Application.LoadLevel(LevelNumber);
                    Utility.SoundPollInitCall();
                }
            }
        }
		
	}

	/// <summary>
	/// Loads directly, without the click checks, ad or sound call.
	/// </summary>
	public void changeLevel()
	{
		Application.LoadLevel(LevelNumber);
	}

	void soundPlay()
	{
        soundHandLer.playClip(0, false);
	}

}
