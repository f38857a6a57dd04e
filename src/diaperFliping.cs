/*
 * Each instance is a drag handle that, when dropped on OtherObject, plays its audio, turns
 * FlipingObj by rotationAngle around Y and locks itself through isDone. The static flipsCount is
 * shared by every instance, so the fourth drop in total starts a coroutine. After half a second it
 * reports progress 2, re-enables clicks, clears the crying state and hides the dirt and main
 * objects. While enabled, the BackButton's tk2dButton is disabled; OnDisable turns it back on.
 */
using UnityEngine;
using System.Collections;
public class diaperFliping : MonoBehaviour {

    public bool detected;
    private Vector2 offset;
    private Vector3 initialPosition;

    public GameObject OtherObject;
    public GameObject FlipingObj;
    public float rotationAngle;
    public GameObject main;
    public GameObject dirtToHide;
    /// <summary>
    /// Shared across instances and reset in both Start and OnEnable; four increments finish the
    /// task.
    /// </summary>
    public static int flipsCount = 0;
    public GameObject hand;
    public GameObject[] baby;
    public GameObject SceneUnlock;

    /// <summary>
    /// Set after one successful drop, so each handle counts once per enable; OnEnable clears it.
    /// </summary>
    bool isDone;

    void Start()
    {
        initialPosition = transform.position;
        flipsCount = 0;
        isDone = false;
    }

    void OnEnable()
    {
        hand.SetActive(true);
        flipsCount = 0;
        isDone = false;
   	 	// A relative turn: each enable adds -180 degrees around Y to whatever rotation FlipingObj
   	 	// already has.
   	 	FlipingObj.transform.Rotate (0, -180f, 0);

    	Debug.Log("OnEnabler Diaper");
		GameObject.Find("BackButton").GetComponent<tk2dButton>().enabled = false;

    }

    void OnDisable()
    {
		GameObject.Find("BackButton").GetComponent<tk2dButton>().enabled = true;
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
        SceneUnlock.GetComponent<unlockScene>().UpdateStatus(2);
        mainWorking.isClickAvailble = true;

        if (diperActivation.IsCrying)
        {
            mamaBabySoundHandler.stopSound();
            diperActivation.IsCrying = false;
            diperActivation.IsClean = true;
        }

        dirtToHide.SetActive(false);

        main.SetActive(false);
    }
    void Update()
    {
        if (!isDone && Utility.isTouched())
        {
            //Click Accepted

            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                // Cast a Ray on a 2D Point wether it hits Collider
                // if the object is clicked Get offset of Ray and save it
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    detected = true;
                }
            }

            // when detected is true get touch vector and position the object with that offset
            if (detected)
            {
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, 
                    transform.position.z);

                // Once this hits, isDone blocks the whole touch block, so detected stays true and
                // the handle stays where it was dropped instead of going home.
                if (OtherObject.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds))
                {
                    GetComponent<AudioSource>().Play();
                    FlipingObj.transform.Rotate(0, rotationAngle, 0);
                    isDone = true;
                    flipsCount++;
                    hand.SetActive(false);

                    // With the count shared, four handles each dropped once reach 4 and start the
                    // finishing coroutine.
                    if (flipsCount >= 4)
                    {
                        StartCoroutine(Wait());
                        
                    }
                }
            }
            // on release put object at its initial position and disable detected for it
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
            {
                if (detected)
                {
                    detected = false;
                    gameObject.transform.position = initialPosition;
                }
            }
        }
    }
}
