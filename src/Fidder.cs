/*
 * Lets the player drag the bottle onto forFidder. On overlap the bottle hides itself, shows the
 * target's sprite and fires its "on" trigger, then waits for AnimatedFidder.isAnimEnd before it
 * reappears and sets Lamp.isFidderDone. Touches are ignored while Lamp.isSleeping. detected marks
 * an active drag, and offset keeps the grab point under the finger.
 */
using UnityEngine;

public class Fidder : MonoBehaviour {

    public static bool isFidderDone=false;
    public  GameObject forFidder;
    public GameObject[] baby;

    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;

    void OnEnable() {
        isFidderDone = false;
    }

    // Use this for initialization
    void Awake () {
        initialPosition = gameObject.transform.position;
    }
	
	void Start () {
	    
	}

    void Update()
    {
        if(AnimatedFidder.isSoundEnd) {
            AnimatedFidder.isSoundEnd = false;
        }
        // When the bottle animation ends the bottle shows again and the local isFidderDone is
        // cleared so it can be dragged again. Lamp.isFidderDone stays set until Lamp consumes it.
        if (AnimatedFidder.isAnimEnd) {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            Lamp.isFidderDone = true;
            isFidderDone = false;
            AnimatedFidder.isAnimEnd = false;
        }

        if (Utility.isTouched() && !Lamp.isSleeping)
        {
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    detected = true;
                }
            }

            if (detected)
            {
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
                // isFidderDone stops the trigger from firing a second time until the running
                // animation has ended.
                if (!isFidderDone)
                {


                    if (gameObject.GetComponent<Collider2D>().bounds.Intersects(forFidder.GetComponent<Collider2D>().bounds))
                    {
                        gameObject.GetComponent<SpriteRenderer>().enabled = false;
                        forFidder.GetComponent<SpriteRenderer>().enabled = true;
                        forFidder.GetComponent<Animator>().SetTrigger("on");
                        isFidderDone = true;
                        gameObject.transform.position = initialPosition;
                        detected = false;
                    }
                }
            }

            // Releasing before reaching the target snaps the bottle back home.
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected)
            {
                detected = false;
                gameObject.transform.position = initialPosition;
            }
        }
    }
}
