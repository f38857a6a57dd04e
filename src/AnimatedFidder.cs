/*
 * Runs the side effects of the feeding-bottle animation. When the bottle reaches the baby it takes
 * the Lamp.isSomethingGoingOn lock, plays clip 0 and opens the baby's mouth. When the animation
 * ends it releases the lock, reports status 2, hides the bottle, puts it back in place and
 * restores the normal face. Fidder's Update reads and clears the static isAnimEnd and isSoundEnd
 * flags, and OnEnable resets all three flags.
 */
using UnityEngine;

public class AnimatedFidder : MonoBehaviour {
    public static bool isAnimEnd;
    public static bool isSoundEnd;
    public static bool fidderInPosition=false;
    private Vector3 initialPosition;
    public  GameObject sceneUnlock;

    void OnEnable() {
        isSoundEnd = false;
        isAnimEnd = false;
        fidderInPosition = false;
    }

    // Use this for initialization
    void Awake () {
        initialPosition = gameObject.transform.position;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
	
	void Start () {
	    
	}

    void Update()
    {
        
    }

    void objInPosition() {
        Lamp.isSomethingGoingOn = true;
        soundHandLer.playClip(0, true);
        fidderInPosition = true;
        GameObject.Find("BabyAnimationController").GetComponent<BabyAnimationController>().SendMessage("ChangeExpression", LipAnim.MouthOpen);
    }

    void animEnd() {
        Lamp.isSomethingGoingOn = false;
        sceneUnlock.GetComponent<unlockScene>().UpdateStatus(2);
        isAnimEnd = true;
        gameObject.transform.position = initialPosition;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("BabyAnimationController").GetComponent<BabyAnimationController>().SendMessage("ChangeExpression", LipAnim.Normal);
    }

    void soundEnd()
    {
        soundHandLer.stopSound();
        isSoundEnd = true;
    }
}
