/*
 * Takes a chosen item index and loads its sprite from Resources as path + index + ")", plus a
 * front sprite for a bed. It then reports indexNumUnlock, plays "start" and hides the scroller.
 * When the animation ends, the sprite moves to staticSprite, this renderer is cleared and
 * bntClick.IsScroller is released.
 */
using UnityEngine;

public class listner : MonoBehaviour {

    public int indexNumUnlock;
    public GameObject SceneUnlock;

    public GameObject scroller;
    public string path;
    private Animator anim;
    public GameObject staticSprite;
    private SpriteRenderer spStaticRendrer;
    public bool isBed;

    private int _index;

    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        spStaticRendrer = staticSprite.GetComponent<SpriteRenderer>();
    }
    void Update()
    {
    }

    void IndexRecieved(int index)
    {
        Debug.Log("Toy Index" + index);
        _index = index;
        // With index 3 the loaded name is path followed by "3)", so path must hold everything up
        // to the number.
        gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(path + _index + ")");
        if(isBed) {
            gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("scene 9 babyRoom/bed/front/bed (" + _index + ")");
        }

        SceneUnlock.GetComponent<unlockScene>().UpdateStatus(indexNumUnlock);
        anim.SetTrigger("start");
        scroller.SetActive(false);
        MessageToExpItems();
    }

    void OnAnimationEnd()
    {
        bntClick.IsScroller = false;
        spStaticRendrer.sprite = Resources.Load<Sprite>(path + _index + ")");
        if (isBed) {
            staticSprite.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("scene 9 babyRoom/bed/front/bed (" + _index + ")");
        }
        // Clearing this sprite leaves only staticSprite showing the chosen item.
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        MessageToExpItems();
    }

    void MessageToExpItems()
    {
        GameObject.Find("Expandable Items").GetComponent<ExpandableItems>().SendMessage("SetChildrens", true);
    }
}
