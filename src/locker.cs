/*
 * Guards a level button: the target level is sceneNo plus AddFactor, and it is locked while that
 * number is greater than scenePlayedCount. Its first child shows as a lock while locked, unless
 * isPurchased is 1. Clicking loads the level when open, otherwise it stores how many more plays
 * are needed and raises the purchase dialog. All of this pauses while that dialog is showing.
 */
using UnityEngine;
using ChartboostSDK;

public class locker : MonoBehaviour
{
    private int unlockNumber;
    public int AddFactor = 4;

    void Start()
    {
        // Start hides the lock for open levels; Update keeps it in sync on later frames.
        if (!CheckUnlockState())
        {
            transform.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (!AppController.showPurchaseDialogue)
        {
            if (!CheckUnlockState())
            {
                transform.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                transform.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }

            // A purchase overrides the lock display even for levels that are still locked.
            if (AppController.isPurchased == 1)
            {
                transform.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }

            if (Utility.isClicked_2D(GetComponent<Collider2D>()))
            {
                unlockNumber = AppController.sceneNo + AddFactor;
                Utility.SoundPollInitCall();
                // CheckUnlockState returns true for locked, so false here means open.
                if (CheckUnlockState() ==false  || AppController.isPurchased==1)
                {
					OnSelectionSucceed();
                }
                else
                {
                    OnSelectionFailed();
                }
            }
        }
    }

	/// <summary>
	/// Scene 3 with AddFactor 4 gives 7; with 7 or more played it is open, with 5 played it is
	/// locked.
	/// </summary>
	private bool CheckUnlockState()
	{
        unlockNumber = AppController.sceneNo + AddFactor;
		if(unlockNumber <=AppController.scenePlayedCount)
        {          
            return false;

        }
        else
        { 
            return true;
        }
	}
    void OnSelectionSucceed()
    {
        // An interstitial is cached only when none is ready, before leaving the scene.
        if (!Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
        Application.LoadLevel(AppController.sceneNo + AddFactor);
        soundHandLer.playClip(1, false);
    }

    void OnSelectionFailed()
    {
        unlockNumber = AppController.sceneNo + AddFactor;
        // toPlay is the shortfall; target 7 with 5 played gives 2.
        AppController.toPlay = (unlockNumber - AppController.scenePlayedCount);
        AppController.showPurchaseDialogue = true;
        soundHandLer.playClip(0, false);
    }
    void MoveToScene(int sceneIndex )
    {
        Application.LoadLevel(sceneIndex);
    }
}
