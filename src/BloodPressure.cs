/*
 * Lets the player drag this object onto forbloodPressure. A touch that begins on its collider
 * records a grab offset, shows this sprite and a half-transparent target, and hides the table
 * copy. Overlapping the target makes it opaque, fires its "on" trigger, starts the heartbeat and
 * BpCounting animators, and sets the static isBloodPressureOn. That flag blocks further drags
 * until BloodPressureAnim clears it. Releasing before reaching the target puts everything back and
 * shows the table copy again.
 */
using UnityEngine;

public class BloodPressure : MonoBehaviour {


    /// <summary>
    /// True only while a drag that began on this collider is in progress; cleared on a drop or a
    /// release.
    /// </summary>
    bool detected;
    Vector2 offset;
    /// <summary>
    /// Captured in Awake, before any drag, so every reset returns the object to its scene position.
    /// </summary>
    private Vector3 initialPosition;
    public GameObject forbloodPressure, heartBeat,tableBloodPressure;
    /// <summary>
    /// Static, and reset to false each time this component is enabled; BloodPressureAnim also
    /// clears it.
    /// </summary>
    public static bool isBloodPressureOn = false;

    void OnEnable()
    {
        isBloodPressureOn = false;
    }

    void Awake()
    {
        initialPosition = gameObject.transform.position;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        forbloodPressure.GetComponent<SpriteRenderer>().enabled = false;
    }

    void Start()
    {

    }

    void Update()
    {
        // Input is ignored while a measurement is running, so the drop sequence cannot fire again
        // mid-animation.
        if (Utility.isTouched() && !isBloodPressureOn)
        {
            //Click Accepted

            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                // Cast a Ray on a 2D Point wether it hits Collider
                // if the object is clicked Get offset of Ray and save it
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    // Distance from the touch point to the object, e.g. object at (2,1) touched at
                    // (1.5,1) gives (0.5,0), so the object keeps its grab point instead of jumping
                    // under the finger.
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    tableBloodPressure.SetActive (false);
                    forbloodPressure.GetComponent<SpriteRenderer>().enabled = true;
                    forbloodPressure.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
                    detected = true;
                }
            }

            // when detected is true get touch vector and position the object with that offset
            if (detected)
            {
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y,
                    transform.position.z);

                // Checked on every frame of the drag, so the drop happens as soon as the bounds
                // overlap, without waiting for release.
                if (gameObject.GetComponent<Collider2D>().bounds.Intersects(forbloodPressure.GetComponent<Collider2D>().bounds))
                {
                    forbloodPressure.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
					gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    forbloodPressure.GetComponent<Animator>().SetTrigger("on");
                    heartBeat.SetActive(true);
                    heartBeat.GetComponent<Animator>().SetTrigger("startHeartBeat");
                    GameObject.Find("BpCounting").GetComponent<Animator>().SetTrigger("bpCount");
                    // Going home and clearing detected here means the Ended branch below skips its
                    // work, so the table copy stays hidden until BloodPressureAnim reactivates it.
                    gameObject.transform.position = initialPosition;
                    isBloodPressureOn = true;
                    detected = false;
                }
            }
            // on release put object at its initial position and disable detected for it
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
            {

                if (detected)
                {
                    forbloodPressure.GetComponent<SpriteRenderer>().enabled = false;
                    detected = false;
                    gameObject.transform.position = initialPosition;
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    tableBloodPressure.SetActive(true);

                   
                }
            }
        }
    }
}
