/*
 * Tapping the food fires its "on" trigger, but not while the bowl is full or the baby is asleep.
 * The bowl-full step swaps in the full-bowl sprite, plays clip 1, shows the hand hint and sets
 * isBoulFull; Spoon needs that flag before it can be dragged, and Spoon clears it after two
 * spoonfuls. The end step sets Lamp.isFoodDone.
 */
using UnityEngine;

public class Food : MonoBehaviour {
    public static bool isBoulFull = false;
    public static bool isAnimEnd;
    public GameObject boul;
    public GameObject food;
    public GameObject[] baby;
    public GameObject handHint;

    public Sprite boulFullSp;

    private SpriteRenderer boulSpR;

    void OnEnable() {
        isAnimEnd = false;
        isBoulFull = false;
    }

    // Use this for initialization
    void Awake () {
        boulSpR = boul.GetComponent<SpriteRenderer>();
        handHint.SetActive(false);
    }
	
	void Start () {
	    
	}

    void Update()
    {
        if(Utility.isClicked_2D(GetComponent<Collider2D>()) && !isBoulFull && !Lamp.isSleeping)
        {
            gameObject.GetComponent<Animator>().SetTrigger("on");
        }
    }

    void inPosition() {
        Debug.LogError("inPosition");
        food.SetActive(true);
        
        GameObject.Find("dummyFood").GetComponent<SpriteRenderer>().enabled = true;
    }

    void boulFull() {
        soundHandLer.playClip(1);
        boulSpR.sprite = boulFullSp;
        handHint.SetActive(true);
        isBoulFull = true;
    }

    void atAnimEnd() {
        Lamp.isFoodDone = true;
        isAnimEnd = true;
    }
}
