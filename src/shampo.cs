/*
 * Lets the player drag the shampoo bottle onto forShampo once. On overlap it plays its
 * AudioSource, hides itself, shows and triggers the animated bottle plus the solution, and goes
 * back home. isShampoDone stops further drags until OnEnable runs. When ShampoAnimEnd.isAnimEnd is
 * set, the bottle reappears with the hand hint.
 */
using UnityEngine;

public class shampo : MonoBehaviour {
    public static bool isShampoDone=false;
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    public Sprite spForUse;
    public Sprite spForShow;
    public GameObject forShampo;
    public GameObject shampoAnim;
    public GameObject shampoSolotion;
    public GameObject[] baby;
    public GameObject hand;
    private SpriteRenderer objSpr;
    private SpriteRenderer animatedShampoSpR;
    private Animator forShampoAnim;

    void OnEnable() {
        isShampoDone = false;
    }

    // Use this for initialization
    void Awake () {
        initialPosition = gameObject.transform.position;
        objSpr = GetComponent<SpriteRenderer>();
        animatedShampoSpR = shampoAnim.GetComponent<SpriteRenderer>();
        forShampoAnim = shampoAnim.GetComponent<Animator>();
    }

    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        // The flag is cleared here, so this runs once per animation.
        if(ShampoAnimEnd.isAnimEnd) 
        {
            animatedShampoSpR.enabled = false;
            objSpr.enabled = true;
            hand.SetActive(true);
            ShampoAnimEnd.isAnimEnd = false;
        }

        if(Utility.isTouched() && !isShampoDone)
        {
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                if(Utility.isClicked_2D(GetComponent<Collider2D>()))
                {
                    // A tap on the bottle calls Utility.SoundPollInitCall before the grab check
                    // runs.
                    Utility.SoundPollInitCall();
                }

                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    detected = true;
                    // spForUse is shown only while the bottle is held. Both the drop and an early
                    // release switch back to spForShow.
                    objSpr.sprite = spForUse;
                }
            }

            if (detected)
            {
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
                if (gameObject.GetComponent<Collider2D>().bounds.Intersects(forShampo.GetComponent<Collider2D>().bounds))
                {
                    GetComponent<AudioSource>().Play();
                    objSpr.enabled = false;
                    shampoAnim.GetComponent<SpriteRenderer>().enabled = true;
                    shampoSolotion.SetActive(true);
                    forShampoAnim.SetTrigger("on");
                    objSpr.sprite = spForShow;
                    // The real bottle goes home at once while the animated copy plays. objSpr
                    // stays hidden until ShampoAnimEnd.isAnimEnd is set.
                    gameObject.transform.position = initialPosition;
                    isShampoDone = true;
                    detected = false;
                }
            }

            if(Utility.getTouched_Phase2D(0)==TouchPhase.Ended && detected)
            {
                detected = false;
                gameObject.transform.position = initialPosition;
                objSpr.sprite = spForShow;
            }
        }
    }
}
