/*
 * Drags a tube onto forCream; while it overlaps, holdTime grows, a first cream layer appears after
 * 0.3 s and, past 0.6 s, a second layer replaces it and isCreamOn is set. The selected mother's
 * Animator gets ultrasoundOn/ultrasoundOff bools as a drag starts, completes or is abandoned. Once
 * the static isCreamGone is raised, Update fades whichever layer is showing by lowering alpha each
 * frame. It then hides that layer, restores full alpha and resets the timers and flags.
 */
using UnityEngine;

public class CreamTube : MonoBehaviour
{

    bool detected;
    Vector2 offset;
    Vector3 initialPosition;
    /// <summary>
    /// holdTime is the time held over the target, fadeTime the time since the fade began, and
    /// alpha starts at 1.
    /// </summary>
    float holdTime, fadeTime, alpha = 1;
    /// <summary>
    /// All three are static and cleared in OnEnable; isCreamGone is never set true in this class,
    /// so the fade below runs only after something else sets it.
    /// </summary>
    public static bool isCreamOn, isCreamGone;
    public static bool cream1 = false;
    public GameObject forCream, tubeCream1, tubeCream2, HandAnim;
    public GameObject[] mamas;
    public Sprite creamTubeForUse, creamTubeForShow;
    public GameObject hint;

    private SpriteRenderer tubeCream1SpR, tubeCream2SpR;
    private Animator mamaAnimator;

    /// <summary>
    /// When set, setThispos replaces the scene position as the return point after a drag.
    /// </summary>
    public bool SetInitialPos;
    public Vector3 setThispos;

    

    void OnEnable()
    {
        cream1 = false;
        isCreamOn = false;
        isCreamGone = false;
    }

    void Awake()
    {
        initialPosition = gameObject.transform.position;
        if (SetInitialPos)
            initialPosition = setThispos;

        tubeCream1SpR = tubeCream1.GetComponent<SpriteRenderer>();
        tubeCream2SpR = tubeCream2.GetComponent<SpriteRenderer>();
    }

    void Start()
    {
        // motherNumber is used 1-based: a value of 1 selects mamas[0]. Read once in Start, so a
        // later change is not picked up.
        mamaAnimator = mamas[AppController.motherNumber - 1].GetComponent<Animator>();
    }

    void Update()
    {
        if (Utility.isTouched())
        {
            //Click Accepted

            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                // Cast a Ray on a 2D Point wether it hits Collider
                // if the object is clicked Get offset of Ray and save it
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    // Grab offset from touch point to object, kept so the tube does not jump under
                    // the finger.
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    // In-use sprite while dragging; the show sprite is put back on release.
                    gameObject.GetComponent<SpriteRenderer>().sprite = creamTubeForUse;
                    mamaAnimator.SetBool("ultrasoundOff", false);
                    mamaAnimator.SetBool("ultrasoundOn", true);
                    detected = true;
                    hint.SetActive(true);
                    Utility.SoundPollInitCall();
                }
            }

            // when detected is true get touch vector and position the object with that offset
            if (detected)
            {
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y,
                    transform.position.z);

                // The !isCreamOn guard stops the hold logic once the second layer is shown.
                // holdTime grows only while overlapping and is not reset on release, so lifting or
                // moving off pauses it rather than restarting it.
                if (gameObject.GetComponent<Collider2D>().bounds.Intersects(forCream.GetComponent<Collider2D>().bounds) && !isCreamOn)
                {
                    hint.SetActive(false);
                    // Tested before the increment, with the 0.6 branch first so the later stage
                    // wins; at 60 fps holdTime passes 0.3 after 19 overlapping frames, so the
                    // first layer appears on the 20th.
                    if (holdTime > 0.6f)
                    {
                        tubeCream2.SetActive(true);
                        ProjectManager.mom.StopItween();
                        tubeCream1.SetActive(false);
                        cream1 = false;
                        mamaAnimator.SetBool("ultrasoundOn", false);
                        mamaAnimator.SetBool("ultrasoundOff", false);
                        // Once this is set the block no longer runs, so holdTime stays where it
                        // is until a fade resets it.
                        isCreamOn = true;
                    }
                    else if (holdTime > 0.3f)
                    {
                        tubeCream1.SetActive(true);
                        cream1 = true;
                        HandAnim.SetActive(true);
                    }
                    holdTime += Time.deltaTime;
                }
            }
            // on release put object at its initial position and disable detected for it
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
            {
                if (detected)
                {
                    hint.SetActive(false);
                    detected = false;
                    gameObject.transform.position = initialPosition;
                    gameObject.GetComponent<SpriteRenderer>().sprite = creamTubeForShow;

                    // After a full application the Animator keeps both bools false instead of
                    // switching to ultrasoundOff here.
                    if (!isCreamOn)
                    {
                        mamaAnimator.SetBool("ultrasoundOn", false);
                        mamaAnimator.SetBool("ultrasoundOff", true);
                    }
                }
            }
        }

        if (isCreamGone)
        {
            // cream1 and isCreamOn do not hold together: cream1 is cleared when isCreamOn is set,
            // so only one layer fades.
            if (cream1 && !isCreamOn)
            {
                // Alpha falls 0.01 per frame, so a fade lasts about 100 frames (roughly 1.7 s at
                // 60 fps) whatever the frame time; the colour is written only while fadeTime, in
                // real seconds, is at most 2.
                if (alpha > 0)
                {
                    if (fadeTime <= 2)                    
                    tubeCream1SpR.color = new Color(tubeCream1SpR.color.r, tubeCream1SpR.color.g, tubeCream1SpR.color.b, alpha);
                    alpha -= 0.01f;
                    fadeTime += Time.deltaTime;
                    
                }
                else
                {
                    mamaAnimator.SetBool("ultrasoundOn", false);
                    mamaAnimator.SetBool("ultrasoundOff", true);
                    // Resets alpha and both timers so the next cream application starts from the
                    // beginning.
                    alpha = 1;
                    fadeTime = 0;
                    holdTime = 0;
                    // Alpha is written back to 1 before hiding, so the layer is opaque the next
                    // time it is activated.
                    tubeCream1SpR.color = new Color(tubeCream1SpR.color.r, tubeCream1SpR.color.g, tubeCream1SpR.color.b, alpha);
                    tubeCream1.SetActive(false);
                    cream1 = false;
                    isCreamGone = false;
                }

            }
            else if (isCreamOn)
            {
                if (alpha > 0)
                {
                    if (fadeTime <= 2)
                        tubeCream2SpR.color = new Color(tubeCream2SpR.color.r, tubeCream2SpR.color.g, tubeCream2SpR.color.b, alpha);
                    alpha -= 0.01f;
                    fadeTime += Time.deltaTime;
                }
                else
                {
                    mamaAnimator.SetBool("ultrasoundOn", false);
                    mamaAnimator.SetBool("ultrasoundOff", true);
                    alpha = 1;
                    fadeTime = 0;
                    holdTime = 0;
                    tubeCream2SpR.color = new Color(tubeCream2SpR.color.r, tubeCream2SpR.color.g, tubeCream2SpR.color.b, alpha);
                    tubeCream2.SetActive(false);
                    // Clearing isCreamOn reopens the hold logic in the drag block for another
                    // application.
                    isCreamOn = false;
                    isCreamGone = false;
                }
            }
        }

    }
}
