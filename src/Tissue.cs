/*
 * Lets the player drag a tissue from the box onto the nose object to wipe it away. Each frame the
 * tissue overlaps it, alpha drops by 0.1 and clip 4 plays. When alpha passes 0, status 0 is
 * reported and the nose is reset to full alpha and hidden. isTissueDone then blocks further wiping
 * until Lamp clears it after the next sleep.
 */
using UnityEngine;

public class Tissue : MonoBehaviour {

    public static bool isTissueDone=false;
    public static bool isThumbAnimCanRun;
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    private float wipeTime;
    /// <summary>
    /// alpha is only reset after a full wipe, so one wipe can take several drags.
    /// </summary>
    private float alpha=1;

    public Sprite singleTissue;
    public Sprite tissueBox;
    public Sprite nossiSp;
    public GameObject usedTissueBox;
    public GameObject nossi;
    public GameObject[] baby;
    public GameObject sceneUnlock;
    public GameObject handIndecator;

    private SpriteRenderer nossiSpR;

    void OnEnable() {
        isTissueDone = false;
        isThumbAnimCanRun = false;
    }
    // Use this for initialization
    void Awake () {
        initialPosition = gameObject.transform.position;
        nossiSpR = nossi.GetComponent<SpriteRenderer>();
    }
	
	void Start () {
	    
	}

    void Update()
    {
        if (Utility.isTouched() && !Lamp.isSleeping)
        {
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    handIndecator.SetActive(false);
                    gameObject.GetComponent<SpriteRenderer>().sprite = singleTissue;
                    usedTissueBox.SetActive(true);
                    detected = true;
                }

            }

            if (detected)
            {
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
                if (gameObject.GetComponent<Collider2D>().bounds.Intersects(nossi.GetComponent<Collider2D>().bounds))
                {
                    if (isTissueDone) {
                    }
                    if (!isTissueDone)
                    {
                        // Trace: 1, 0.9, 0.8 and so on. About ten overlapping frames bring alpha
                        // to 0; float steps may need an eleventh. The colour is only written while
                        // wipeTime is at most 1 second.
                        if (alpha > 0)
                        {
                            soundHandLer.playClip(4);
                            if (wipeTime <= 1)
                            {
                                nossiSpR.color = new Color(nossiSpR.color.r, nossiSpR.color.g, nossiSpR.color.b, alpha);
                            }
                            alpha -= 0.1f;
                            wipeTime += Time.deltaTime;
                        }
                        else 
                        {
                            sceneUnlock.GetComponent<unlockScene>().UpdateStatus(0);
                            alpha = 1;
                            nossiSpR.color = new Color(nossiSpR.color.r, nossiSpR.color.g, nossiSpR.color.b, alpha);
                            nossiSpR.sprite = nossiSp;
                            nossi.SetActive(false);
                            
                            isTissueDone = true;
                            wipeTime = 0;
                        }
                    }
                }
            }

            // Releasing puts the tissue back in the box and hides usedTissueBox. Partial progress
            // stays in alpha and wipeTime.
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected)
            {
                detected = false;
                gameObject.transform.position = initialPosition;
                gameObject.GetComponent<SpriteRenderer>().sprite = tissueBox;
                usedTissueBox.SetActive(false);
                // isThumbAnimCanRun is cleared once wipeTime has reached 1 second; OnEnable resets
                // it too.
                if(isThumbAnimCanRun) {
                    if(wipeTime >=1) {
                        isThumbAnimCanRun = false;
                    }
                }
            }
        }
    }
}
