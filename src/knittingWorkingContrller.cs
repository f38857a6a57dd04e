/*
 * Drives knitting once a wool ball is chosen: while a touch is held inside this collider, the
 * chosen mother's hand animation, the shirt animation, the shirt's pixel reveal and its audio run.
 * Any frame with no began, moved or stationary touch pauses them all. When isCompletKniting is
 * set, both animations are told to finish and the wool selection is cleared, which stops further
 * processing. OnEnable resets the flags, picks the mother's animator and prepares the shirt's
 * dummy sprite.
 */
using UnityEngine;

public class knittingWorkingContrller : MonoBehaviour {

	public GameObject[] mamaHandAnmim;
	public GameObject Shirt;
	public static bool iskniching=false;
	public static bool isCompletKniting;
	public GameObject mainScroller;
	public GameObject ScrollerAll;
	public bool isAudioPlaying;
	private Animator mamaAnimator;
    private int touchCount;
	void Start () {
        touchCount = 0;
	}
	

	void Update () {

		if (listnerWoolBals.woolSelected)
		{
            // Completion is checked first so no more knitting frames run after it; clearing
            // woolSelected makes this branch run once.
            if (isCompletKniting)
            {
                mamaAnimator.SetTrigger("stop");
                Shirt.GetComponent<Animator>().SetTrigger("mids");
                listnerWoolBals.woolSelected = false;
                return;
            }
		    if (Utility.getTouched_Phase2D(0) == TouchPhase.Began ||
				Utility.getTouched_Phase2D(0) == TouchPhase.Moved ||
				Utility.getTouched_Phase2D(0) == TouchPhase.Stationary)
			{
				// A touch outside the collider neither resumes nor pauses, so the current state is
				// kept.
				if(GetComponent<Collider2D>().OverlapPoint(Utility.getPositionVector2()))
				{
                    // touchCount makes the shirt's start trigger and sound call happen only on the
                    // first touch after enabling.
                    if (touchCount == 0)
                    {
                        Utility.SoundPollInitCall();
                        Shirt.GetComponent<Animator>().SetTrigger ("start");
                        touchCount++;
                    }
					// iskniching stays true from here on, which makes listnerWoolBals ignore
					// further wool picks until OnEnable resets it.
					iskniching=true;
					mamaAnimator.speed=1f;
					Shirt.GetComponent<Animator>().speed=1f;
					mamaAnimator.SetTrigger("start");
					// The pixel reveal advances on every frame the finger stays on the collider.
					Shirt.GetComponent<ShowPixels>().PixelbyPixel();
					// isAudioPlaying prevents restarting the clip each frame; the pause branch
					// clears it so the next touch resumes playback.
					if (!isAudioPlaying)
					{
						Shirt.GetComponent<AudioSource>().Play();
						isAudioPlaying=true;
					}

				}
			}else     
			{
				isAudioPlaying=false;
				Shirt.GetComponent<AudioSource>().Pause();
				mamaAnimator.speed=0f;
				Shirt.GetComponent<Animator>().speed=0f;
			
			}
		}
	}
	
	void OnEnable()
	{
		isCompletKniting=false;
		iskniching = false;
		// mamaHandAnmim is indexed by motherNumber minus one, so a mother must be chosen before
		// this object is enabled.
		mamaAnimator =mamaHandAnmim[AppController.motherNumber-1].GetComponent<Animator>();
		Shirt.GetComponent<ShowPixels> ().CreateDummySprite ();				
		mamaAnimator.speed =0f;
        touchCount = 0;
	}
	
	
}
