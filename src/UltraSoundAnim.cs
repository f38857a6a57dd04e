/*
 * Runs the ultrasound result: when UltraSound reports success, it opens the baby dialog with a
 * randomly chosen baby sprite once a second has passed. Tapping cancel closes the dialog and fires
 * the "on" animation trigger, and atAnimEnd then ends the checkup, reports unlock step 2, restores
 * the table and monitor, sets the cream and sweat flags and raises isUltraSoundComplete for
 * UltraSound to consume.
 */
using UnityEngine;

public class UltraSoundAnim : MonoBehaviour 
{
    private Vector3 initialPosition;
    private float successTime;
    public static bool isUltraSoundComplete;
    public static bool isBabyDialogOn=false;
    public GameObject ultraSoundSuccess;
    public GameObject tableUltraSound;
    public GameObject monitor;
    public GameObject dialogBox;
    public GameObject sceneUnlocker;
    public Sprite[] dialogBoxSp;
    private bool isBabySelected;
    private SpriteRenderer dialogBoxSpR;

    void OnEnable()
    {
        isUltraSoundComplete = false;
        // Both static flags are reset whenever this object is enabled, so stale values from a
        // previous activation are dropped.
        isBabyDialogOn = false;
    }
	void Awake () 
    {
        
        isBabySelected = false;
        dialogBoxSpR = dialogBox.GetComponent<SpriteRenderer>();
	}
	
	void Start () 
    {
	
	}
	
	void Update () 
    {
	    if(UltraSound.isUltrasoundSuccess)
        {
            // isBabyDialogOn is what blocks Tablet dragging while the result is showing.
            isBabyDialogOn = true;
            // successTime counts up while the success flag is set. The dialog appears after it
            // reaches 1 second.
            if(successTime >= 1)
            {
                ultraSoundSuccess.SetActive(true);
                if (!isBabySelected)
                {
                    // Random.Range with ints excludes the upper bound, so babyNumber is 0 to 3 and
                    // dialogBoxSp needs at least four sprites.
                    AppController.babyNumber = Random.Range(0, 4);
                    // isBabySelected is only reset in Awake, so the same baby is kept for later
                    // successes while this component lives.
                    isBabySelected = true;
                }

                dialogBoxSpR.sprite = dialogBoxSp[AppController.babyNumber];
                // Clearing the success flag stops successTime from growing; it stays past 1 until
                // cancel resets it, so another success without a cancel shows at once.
                UltraSound.isUltrasoundSuccess=false;
            }
            successTime=successTime+Time.deltaTime;
        }
        // Cancel resets the timer and the success flag before starting the closing animation, then
        // consumes Cancel.isCancelTaped.
        if (Cancel.isCancelTaped)
        {
            isBabyDialogOn = false;
            successTime = 0f;
            UltraSound.isUltrasoundSuccess = false;
            ultraSoundSuccess.SetActive(false);
            gameObject.GetComponent<Animator>().SetTrigger("on");
            Cancel.isCancelTaped = false;
        }
	}

    void atAnimEnd()
    {
        ProjectManager.mom.isCheckUp = false;
        sceneUnlocker.GetComponent<unlockScene>().UpdateStatus(2);
        tableUltraSound.SetActive(true);
        monitor.SetActive(false);
        CreamTube.isCreamGone = true;
        OxygenMask.isSwetOn = true;
        isUltraSoundComplete = true;
    }
}
