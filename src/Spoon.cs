/*
 * Lets the player drag a spoon from the full bowl to the baby twice. Each drop plays the animated
 * spoon, fades the food at the mouth, and after the second spoonful reports status 3 and sets
 * Lamp.isEatDone. counter picks which bowl sprites apply on pick-up and release. Dragging needs
 * Food.isBoulFull and an awake baby.
 */
using UnityEngine;

public class Spoon : MonoBehaviour {

    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    /// <summary>
    /// counter is the number of spoon animations finished in this round, 0 to 2; it goes back to 0
    /// once the round ends.
    /// </summary>
    private int counter;
    private float fadeTime;
    private float alpha = 1;

    public Sprite emptyBoul;
    public Sprite emptySpoon;
    public Sprite filledSpoonSp;
    public Sprite filledBoul;

    public GameObject forSpoon;
    public GameObject filledSpoon;
    public GameObject food;
    public GameObject boul;
    public GameObject[] baby;
    public GameObject sceneUnlock;
    public GameObject handHint;

    void Awake() {
        initialPosition = gameObject.transform.position;
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Trace: the first AnimEnd makes counter 1, and the second makes it 2. That is handled
        // here on the next frame, where clearing Food.isBoulFull lets the food be tapped again.
        if(counter==2)
        {
            sceneUnlock.GetComponent<unlockScene>().UpdateStatus(3);
            Food.isBoulFull = false;
            filledSpoon.SetActive(false);
            Lamp.isEatDone = true;
            counter = 0;
        }

        // While the animated spoon is at the mouth, alpha drops by 0.01 each frame, so it takes
        // about 100 frames to pass 0. The colour is only written while fadeTime is at most 0.5 s,
        // so at 60 fps the writes stop after about 30 frames, near alpha 0.7, until the reset
        // below.
        if(AnimatedSpoon.isSpoonInPosition)
        {
            baby[AppController.babyNumber].GetComponent<BabyAnimationController>().SendMessage("ChangeExpression", LipAnim.Eating);
            food.SetActive(true);
            filledSpoon.GetComponent<SpriteRenderer>().sprite = emptySpoon;
            if (alpha>0)
            {
                if(fadeTime <= 0.5f)
                {
                    food.GetComponent<SpriteRenderer>().color = new Color(food.GetComponent<SpriteRenderer>().color.r, food.GetComponent<SpriteRenderer>().color.g, food.GetComponent<SpriteRenderer>().color.b, alpha);
                }
                alpha -= 0.01f;
                fadeTime += Time.deltaTime;
            }
            else 
            {
                soundHandLer.playClip(2);
                baby[AppController.babyNumber].GetComponent<BabyAnimationController>().SendMessage("ChangeExpression", LipAnim.Normal);
                alpha = 1;
                food.GetComponent<SpriteRenderer>().color = new Color(food.GetComponent<SpriteRenderer>().color.r, food.GetComponent<SpriteRenderer>().color.g, food.GetComponent<SpriteRenderer>().color.b, alpha);
                filledSpoon.GetComponent<SpriteRenderer>().sprite = filledSpoonSp;
                food.SetActive(false);
                fadeTime = 0;
                AnimatedSpoon.isSpoonInPosition = false;
              }
        }

        if (AnimatedSpoon.isAnimEnd)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.position = initialPosition;
            AnimatedSpoon.isAnimEnd = false;
            counter++;
            // After the first spoonful the bowl flag is kept set so the second drag can start.
            if(counter == 1) {
                Food.isBoulFull = true;
            }
        }

        if (Utility.isTouched() && Food.isBoulFull && !Lamp.isSleeping)
        {
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    handHint.SetActive(false);
                    boul.GetComponent<SpriteRenderer>().sprite = emptyBoul;
                    gameObject.GetComponent<SpriteRenderer>().sprite = filledSpoonSp;
                    // The second pick-up empties the bowl, so its child object and the dummyFood
                    // sprite are hidden.
                    if(counter == 1)
                    {
                        boul.transform.GetChild(0).gameObject.SetActive(false);
                        GameObject.Find("dummyFood").GetComponent<SpriteRenderer>().enabled = false;
                    }
                    detected = true;
                }
            }

            if (detected)
            {
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
                // Reaching forSpoon hands over to the animated spoon and takes the lamp lock,
                // which AnimatedSpoon.AnimEnd releases.
                if (gameObject.GetComponent<Collider2D>().bounds.Intersects(forSpoon.GetComponent<Collider2D>().bounds))
                {
                    filledSpoon.SetActive(true);
                    filledSpoon.GetComponent<Animator>().SetTrigger("on");
                    gameObject.GetComponent<SpriteRenderer>().sprite = emptySpoon;
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    Lamp.isSomethingGoingOn = true;
                    detected = false;
                }
            }

            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected)
            {
                detected = false;
                gameObject.transform.position = initialPosition;
                // An early release restores the sprites for the current spoonful: the full bowl
                // before the first, the bowl's child object before the second.
                if (counter==0)
                {
                    boul.GetComponent<SpriteRenderer>().sprite = filledBoul;
                    gameObject.GetComponent<SpriteRenderer>().sprite = emptySpoon;
                }
                else if(counter == 1)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = emptySpoon;
                    boul.transform.GetChild(0).gameObject.SetActive(true);
                }
            }
        }
	}
}
