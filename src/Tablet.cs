/*
 * Drags a tablet onto the forTablet target to feed the chosen mother: on contact it changes her
 * expression, may trigger her eat animation, plays a clip, reports unlock step 0 and snaps the
 * tablet home. It then shows the forTablet sprite and fades it out over later frames, hiding the
 * tablet until the fade ends. Dragging is blocked while the fade runs, the oxygen mask is on or
 * the ultrasound baby dialog is open.
 */
using UnityEngine;
using App.ProjectNamespace;

public class Tablet : MonoBehaviour {
    public static bool isTabletOn = false;
    public GameObject sceneUnlock;
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    private float fadeTime;
    public GameObject forTablet;
    private SpriteRenderer forTabletSpR;
    private float alpha=1;
    public GameObject[] mama;
    public bool SetInitialPos;
    public Vector3 setThispos;
    void OnEnable() {
        isTabletOn = false;
    }

	void Awake () 
    {
        // When SetInitialPos is set, setThispos replaces the scene position as the place the
        // tablet returns to.
        initialPosition = gameObject.transform.position;
        if(SetInitialPos)
        {
            initialPosition = setThispos;
        }
        forTabletSpR = forTablet.GetComponent<SpriteRenderer>();
        // The target's sprite is hidden until a successful drop shows it.
        forTabletSpR.enabled = false;        
	}
	
	void Start () {
	
	}
	
    void Update() 
    {
        if (isTabletOn)
        {
            if(alpha > 0)
            {
                // Past 2 seconds the colour is no longer written, but alpha keeps dropping to the reset.
                if (fadeTime <= 2)
                {
                    forTabletSpR.color = new Color(forTabletSpR.color.r, forTabletSpR.color.g, forTabletSpR.color.b, alpha);
                }
                // Alpha falls by a fixed 0.05 per frame, so the fade takes about 20 frames
                // regardless of frame rate.
                alpha = alpha - 0.05f;
                fadeTime = fadeTime + Time.deltaTime;
            }

            else
            {
               
                // Once alpha reaches zero everything resets: full alpha for the next use, target
                // sprite hidden, tablet visible and draggable again, flag cleared.
                alpha = 1;
                forTabletSpR.color = new Color(forTabletSpR.color.r, forTabletSpR.color.g, forTabletSpR.color.b, alpha);
                forTabletSpR.enabled = false;
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
                gameObject.GetComponent<Collider2D>().enabled = true;
                fadeTime = 0f;
                isTabletOn = false;
            }  
        }

		// isTabletOn is checked after the fade block, so the frame that ends the fade already
		// accepts a new touch.
		if(Utility.isTouched() && !isTabletOn && !OxygenMask.isMaskOn && !UltraSoundAnim.isBabyDialogOn)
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
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y,transform.position.z);
                if (gameObject.GetComponent<Collider2D>().bounds.Intersects(forTablet.GetComponent<Collider2D>().bounds))
                {
                    // mama is indexed by motherNumber minus one, so mother 1 is mama[0];
                    // motherNumber 0 would index -1 and throw.
                    mama[AppController.motherNumber-1].GetComponent<MomyAnimationController>().SendMessage("MommyChangeExpression", LipAnim.MouthOpen);
                    // The eat trigger fires only when the shared animation state is "N" and the
                    // mother has an Animator.
                    if (mamaAnimationScript.AnimState == "N" && mama[AppController.motherNumber - 1].GetComponent<Animator>() != null)
                    {
                        mama[AppController.motherNumber - 1].GetComponent<Animator>().SetTrigger("eat");
                    } 

                    soundHandLer.playClip(2, false);
                    sceneUnlock.GetComponent<unlockScene>().UpdateStatus(0);
                    forTabletSpR.enabled = true;
                    // The tablet returns home and hides as soon as it lands, and detected is
                    // cleared so the release branch does nothing.
                    gameObject.transform.position = initialPosition;
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    gameObject.GetComponent<Collider2D>().enabled = true;
                    isTabletOn = true;
                    detected = false;
                }
		    }

            // Dropping outside the target just sends the tablet back.
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected) {
                detected = false;
                gameObject.transform.position = initialPosition;
		    }
        }
	}
}
