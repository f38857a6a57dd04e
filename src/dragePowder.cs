/*
 * Drags this object onto OtherObject, which is shown when the drag begins and hidden again if the
 * drag is abandoned. On overlap this sprite is hidden, OtherObject's "rotate" trigger fires,
 * mainWorking.isClickAvailble is cleared and the static isAnim is set. The object then stays at
 * its start position until powderAnim's endingAnim clears isAnim and re-enables clicks.
 */
using UnityEngine;

public class dragePowder : MonoBehaviour {

    public bool detected;
    private Vector2 offset;
    private Vector3 initialPosition;
    public GameObject OtherObject, powderChiled;
    public GameObject[] baby;

    public bool SetInitialPos;
    public Vector3 setThispos;

    /// <summary>
    /// Static; while true, each touched frame snaps this object home and clears detected.
    /// </summary>
    public static bool isAnim =false;

    void Start()
    {
        initialPosition = transform.position;

        if (SetInitialPos)
            initialPosition = setThispos;
    }

    void Update()
    {
        // mainWorking.isClickAvailble gates input and is false from the drop until the powder
        // animation ends.
        if (mainWorking.isClickAvailble && Utility.isTouched())
        {
            //Click Accepted

            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                // Cast a Ray on a 2D Point wether it hits Collider
                // if the object is clicked Get offset of Ray and save it
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    // powderChiled is half transparent while dragging and made opaque on a drop.
                    powderChiled.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                    OtherObject.SetActive(true);
                    detected = true;
                }
            }

            // when detected is true get touch vector and position the object with that offset
            if (detected)
            {
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y,
                    transform.position.z);

                // The drop and the isAnim block below run in the same frame, so detected is
                // cleared at once and the trigger fires only once.
                if (OtherObject.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds))
                {
                    if (babyAnimScript.babyAnimState == "N")
                    {
                    }

                    powderChiled.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    GetComponent<SpriteRenderer>().enabled = false;
                    OtherObject.GetComponent<Animator>().SetTrigger("rotate");
                    mainWorking.isClickAvailble = false;
                    isAnim = true;

                }
            }

            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
            {

                if (detected)
                {
                    transform.position = initialPosition;
                    // On a release without a drop OtherObject is hidden again; after a drop it
                    // stays active for its animation.
                    if (!isAnim)
                    {
                        detected = false;
                        OtherObject.SetActive(false);
                    }
                        gameObject.transform.position = initialPosition;
                }

            }

            if (isAnim)
            {
                transform.position = initialPosition;
                detected = false;
            }
        }
    }
}
