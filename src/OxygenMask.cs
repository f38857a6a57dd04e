/*
 * Drags this object onto forOxygenMask. On overlap it reveals that target, fires its "on" trigger,
 * sets isMaskOn and deactivates itself; OxygenMaskAnim later reactivates oxygenMaskObj and clears
 * isMaskOn. The static isSwetOn is never set true in this class; when it is seen, Update shows the
 * sweat and hand objects once.
 */
using UnityEngine;

public class OxygenMask : MonoBehaviour {

    bool detected;
    Vector2 offset;
    Vector3 initialPosition;
    /// <summary>
    /// Records that the hand object was shown, so an abandoned drag brings it back.
    /// </summary>
    bool isHandOn;
    public static bool isMaskOn = false;
    public static bool isSwetOn;
    public GameObject forOxygenMask,swet,hand;

    private SpriteRenderer forOxygenMaskSpR;
    
    void OnEnable()
    {
        isMaskOn = false;
        isSwetOn = false;
    }

    void Awake()
    {
        initialPosition = gameObject.transform.position;
        forOxygenMaskSpR = forOxygenMask.GetComponent<SpriteRenderer>();
        forOxygenMaskSpR.enabled = false;
    }

    void Start()
    {
        
    }

    void Update()
    {
        // The flag is cleared on the frame it is seen, so the objects are switched on once per
        // raise.
        if (isSwetOn)
        {
            swet.SetActive(true);
            hand.SetActive(true);
            isHandOn = true;
            isSwetOn = false;
        }

        // Touches are ignored while UltraSoundAnim.isBabyDialogOn is set.
        if (Utility.isTouched() && !UltraSoundAnim.isBabyDialogOn)
        {
            //Click Accepted

            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                // Cast a Ray on a 2D Point wether it hits Collider
                // if the object is clicked Get offset of Ray and save it
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    // The hand is hidden during the drag and shown again on release only if
                    // isHandOn is still true.
                    hand.SetActive(false);
                    detected = true;
                }
            }

            // when detected is true get touch vector and position the object with that offset
            if (detected)
            {
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y,
                    transform.position.z);

                if (gameObject.GetComponent<Collider2D>().bounds.Intersects(forOxygenMask.GetComponent<Collider2D>().bounds))
                {
                    forOxygenMaskSpR.enabled = true;
                    forOxygenMask.GetComponent<Animator>().SetTrigger("on");
                    gameObject.transform.position = initialPosition;
                    isMaskOn = true;
                    // Deactivating stops Update, so no release handling runs for this drag;
                    // position and detected are reset first so the object starts clean when
                    // enabled again, and OnEnable then clears both static flags.
                    gameObject.SetActive(false);
                    isHandOn = false;
                    detected = false;
                }
            }
            // on release put object at its initial position and disable detected for it
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
            {

                if (detected)
                {
                    detected = false;
                    gameObject.transform.position = initialPosition;
                    if (isHandOn)
                    {
                        hand.SetActive(true);
                    }
                }
            }
        }
    }
}
