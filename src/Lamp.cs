/*
 * Holds the static progress flags that the feeding, eating and tissue scripts set, and turns a
 * sleep mode on and off when the lamp is tapped. isSomethingGoingOn is held while another
 * animation plays and blocks the tap. Once food, eating and bottle are all done, the hand appears
 * and the three flags reset.
 */
using UnityEngine;

public class Lamp : MonoBehaviour {
    public static bool isSleeping = false;
    private bool isSleepingComplete;
    public static bool isFoodDone;
    public static bool isEatDone;
    public static bool isFidderDone;
    public static bool isSomethingGoingOn;

    private float sleepTime;

    public GameObject blackShade;
    public GameObject[] baby;
    public GameObject babyNossi;
    public GameObject sceneUnlock;
    public GameObject hand;
    public GameObject indecatorForTissue;
    private bool isSoundPlay;
    public GameObject closedEyesStatic;

    void OnEnable() {
        isSomethingGoingOn = false;
        isSoundPlay = false;
        isSleeping = false;
        isFidderDone = false;
        isEatDone = false;
        isFoodDone = false;
    }

    void Awake() {
        hand.SetActive(false);
        indecatorForTissue.SetActive(false);
    }

    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        if(isFidderDone && isEatDone && isFoodDone) {
            hand.SetActive(true);
            isFidderDone = false;
            isEatDone = false;
            isFoodDone = false;
        }

		// sleepTime grows while asleep. After more than 5 seconds this block runs every frame:
		// isSoundPlay lets clip 3 start only once, status 1 is reported, the nose object and hand
		// are shown, and Tissue.isTissueDone is cleared so the wipe can be done again.
		if(isSleeping)
        {
            sleepTime =sleepTime + Time.deltaTime;
            if(sleepTime > 5)
            {
                if(!isSoundPlay)
                {
                    isSoundPlay = true;
                    soundHandLer.playClip(3, true);
                }
                sceneUnlock.GetComponent<unlockScene>().UpdateStatus(1);
                babyNossi.SetActive(true);
                hand.SetActive(true);
                isSleepingComplete = true;
                Tissue.isTissueDone = false;
            }
        }

        if(Utility.isClicked_2D(GetComponent<Collider2D>()) && !isSomethingGoingOn)
        {
            if (!isSleeping)
            {
                isSoundPlay = false;
                hand.SetActive(false);
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                blackShade.SetActive(true);
                isSleeping = true;
                indecatorForTissue.SetActive(false);
                closedEyesStatic.SetActive(true);
            }
            else if (isSleeping && isSleepingComplete)
            {
                closedEyesStatic.SetActive(false);
                hand.SetActive(false);
                soundHandLer.stopSound();
                isSoundPlay = false;
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                blackShade.SetActive(false);
                sleepTime = 0;
                indecatorForTissue.SetActive(true);
                isSleepingComplete = false;
                isSleeping = false;
            }
        }   
	}

}
