/*
 * This is a clickable toy. Each click on its 2D collider plays its AudioSource if it has one and,
 * unless an animation is already marked as running, fires the Animator's "start" trigger. AnimEnd
 * clears that mark. Separate public coroutines move or rotate the object along fixed paths with
 * iTween.
 */
using UnityEngine;
using System.Collections;

public class toyScript : MonoBehaviour {


    /// <summary>
    /// This guard is set on a click and cleared only in AnimEnd. Clicks in between replay the sound
    /// but do not fire the trigger again.
    /// </summary>
    bool isTrigger;
    Animator anim;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {


        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            // The sound plays on every click, whatever the guard's state, so rapid clicks restart
            // the clip.
            if (gameObject.GetComponent<AudioSource> () != null)
            {
                gameObject.GetComponent<AudioSource> ().Play ();
            }

            if (isTrigger == false)
            {
                isTrigger = true;
                if (anim != null)
                {
                    anim.SetTrigger("start");
                }
            }
        }
	}

    void AnimEnd()
    {
        // Clearing the guard lets the next click fire the "start" trigger again.
        isTrigger = false;

    }

    void soundPlay()
    {
        
    }

    #region MoveObject
    //*******Teddy Movement*******
    public IEnumerator TeddyMovement()
    {
        // The move takes 1 second, and the matching 1-second wait lets it finish before the next
        // step. The object goes to (-2.61, -2.33) and then settles at (-2.61, -2.64).
        iTween.MoveTo(gameObject, iTween.Hash("x", -2.61, "y", -2.33, "time", 1, "easetype", iTween.EaseType.easeInBounce, "delay", 0.0, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(1);
        iTween.MoveTo(gameObject, iTween.Hash("x", -2.61, "y", -2.64, "time", 1, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.0, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(1);
    }

    //********Ball movement********
    public IEnumerator BallMovement()
    {
        // This follows the same two-step pattern as the teddy: first to (2.68, -1.66), then down
        // to (2.68, -2.64).
        iTween.MoveTo(gameObject, iTween.Hash("x", 2.68, "y", -1.66, "time", 1, "easetype", iTween.EaseType.easeInBounce, "delay", 0.0, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(1);
        iTween.MoveTo(gameObject, iTween.Hash("x", 2.68, "y", -2.64, "time", 1, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.0, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(1);
    }

    //***** Duck movement****
    public IEnumerator DuckMovement()
    {
        yield return new WaitForSeconds(0);
        iTween.MoveTo(gameObject, iTween.Hash("x", -2.76, "y", -0.42, "time", 5, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.0, "looptype", iTween.LoopType.none));
        // Each move lasts 5 seconds but the wait is only 3, so the second MoveTo starts 2 seconds
        // before the first would end.
        yield return new WaitForSeconds(3);
        iTween.MoveTo(gameObject, iTween.Hash("x", -1.79, "y", -0.42, "time", 5, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.0, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(3);
    }

    public IEnumerator HorseMovement()
    {
        yield return new WaitForSeconds(0);
        // The same duration is used for each rotation and its wait, so each swing completes before
        // the next. Four swings alternate between z 20 and -12.4, then a fifth returns to 0, about
        // 4.5 seconds in all.
        float time = 0.9f;
        
        iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", 20, "time",time, "easetype", iTween.EaseType.linear, "delay", 0.0, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(time);
        iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", -12.4, "time", time, "easetype", iTween.EaseType.linear, "delay", 0.0, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(time);
        iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", 20, "time", time, "easetype", iTween.EaseType.linear, "delay", 0.0, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(time);
        iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", -12.4, "time", time, "easetype", iTween.EaseType.linear, "delay", 0.0, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(time);
        iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time",time, "easetype", iTween.EaseType.linear, "delay", 0.0, "looptype", iTween.LoopType.none));
    }
    #endregion


}
