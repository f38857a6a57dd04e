/*
 * Drags a stethoscope with one finger: touching its collider shows the dragged sprite and hides
 * the table copy, the sprite follows the finger, and while it overlaps the forStathoScop target a
 * looping clip plays, the heart shows and unlock step 3 is reported. Releasing restores everything
 * to the resting state. The static isStathoScopOn flag is reset here on enable and cleared by the
 * animation helper.
 */
using UnityEngine;

public class StathoScop : MonoBehaviour {
    public static bool isStathoScopOn=false;
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    public GameObject handAnim;
    public GameObject forStathoScop;
    public GameObject tableStathoScop;
    public GameObject heart;
    public GameObject sceneUnlocker;
    public GameObject hint;
    private bool isSoundPlay;
    void OnEnable() {
        isStathoScopOn = false;
    }

	/// <summary>
	/// The resting position is captured once here, and the dragged sprite starts hidden so only the
	/// table copy shows.
	/// </summary>
	void Awake () 
    {
        initialPosition = gameObject.transform.position;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
	}
	
	void Start () {
	
	}
	
	void Update () 
    {
		if(Utility.isTouched())
        {
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began) 
		    {
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    // Offset keeps the grab point under the finger; object at (2,1) touched at
                    // (1.5,0.5) gives offset (0.5,0.5).
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    tableStathoScop.SetActive(false);
                    gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    if (CreamTube.cream1 || CreamTube.isCreamOn)
                    {
                        // Picking up the stethoscope marks the cream as gone if cream was applied
                        // or in progress.
                        CreamTube.isCreamGone = true;
                    }
                    detected = true;
                    hint.SetActive(true);
                }
		    }

            if (detected) 
		    {
                handAnim.SetActive(false);
                // Z is kept from the current transform so only x and y follow the touch.
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y,transform.position.z);
                if (gameObject.GetComponent<Collider2D>().bounds.Intersects(forStathoScop.GetComponent<Collider2D>().bounds))
                {
                    hint.SetActive(false);
                    // isSoundPlay keeps the looping clip from restarting on every frame of
                    // overlap.
                    if(!isSoundPlay)
                    {
                        soundHandLer.playClip(3, true);
                        isSoundPlay = true;
                    }
                    // UpdateStatus(3) runs every frame the overlap lasts, not once.
                    sceneUnlocker.GetComponent<unlockScene>().UpdateStatus(3);
                    heart.SetActive(true);
                }
                else
                {
                    // Leaving the target stops the sound and clears the guard, so re-entering
                    // starts the clip again.
                    soundHandLer.stopSound();
                    isSoundPlay = false;
                    heart.SetActive(false);
                }
		    }

            // Requires detected so a release that began elsewhere does not reset the stethoscope.
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected) {
                hint.SetActive(false);
                soundHandLer.stopSound();
                isSoundPlay = false;
                detected = false;
                heart.SetActive(false);
                gameObject.transform.position = initialPosition;
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
                tableStathoScop.SetActive(true);
		    }
        }
	}

}
