/*
 * This is a menu button. A click, seen either by polling its 2D collider in Update or through an
 * OnClick message, is acted on only while the shared static isClickAvailble flag is true. The
 * click hides the otherItems, shows MainItem, and can lock all menu buttons by clearing that flag
 * until closeMain sets it again. ExtraButtons decides whether BackButton and dressBtn are disabled
 * or re-enabled. A coroutine keeps flashing dressBtn, and ActiveDressUpScroller switches between
 * the default, eatable and dress-up views, restarting or stopping that coroutine.
 */
using UnityEngine;
using System.Collections;

//***************************************
// script to make the main menu buttons work
//***************************************
public class mainWorking : MonoBehaviour
{

    public GameObject MainItem;
    public GameObject[] otherItems;
    public bool LockOther = true;
    /// <summary>
    /// The flag is static, so it is shared by every mainWorking instance and by closeMain. Each
    /// instance's Start sets it to true.
    /// </summary>
    public static bool isClickAvailble;

    public bool ExtraButtons = false;
    /// <summary>
    /// This holds the running DressUpButton coroutine so StopDressUpButton can stop that exact
    /// instance before another starts. It is null when none is running.
    /// </summary>
    Coroutine dressUpRoutine;
    // Use this for initialization
    void Start()
    {
        isClickAvailble = true;
        dressUpRoutine = StartCoroutine(DressUpButton());
    }

    // Update is called once per frame
    void Update()
    {
        if (isClickAvailble)
        {
            // The hint is enabled every frame while clicks are available and disabled every frame
            // while they are locked.
            showHint._showHint = true;
            if (Utility.isClicked_2D(GetComponent<Collider2D>()))
            {
                // Index 0 resets to the default view: it hides the dress-up and eatable objects,
                // enables BackButton and restarts the dressBtn flash cycle from its 10-second
                // wait.
                ActiveDressUpScroller(0);
                foreach (GameObject item in otherItems)
                {
                    // MainItem may also be listed in otherItems. Skipping it here avoids hiding it
                    // just before it is shown.
                    if (MainItem != item)
                    {
                        item.SetActive(false);
                    }

                }

                MainItem.SetActive(true);
                
                if (LockOther == true)
                {
                    // Once cleared, no mainWorking button reacts until the flag is set true again,
                    // for example by closeMain.
                    isClickAvailble = false;
                }
                // With ExtraButtons, the back and dress buttons stay inert while MainItem is open.
                // Without it they are enabled at once, even though the restarted flash cycle would
                // otherwise keep dressBtn hidden for 10 seconds.
                if (ExtraButtons == true)
                {
                    if (iCanFindThisObject("BackButton"))
                    {
                        GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = false;
                    }

                    if (iCanFindThisObject("dressBtn"))
                    {
                        GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = false;
                        GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = false;
                    }

                }
                else
                {
                    if (iCanFindThisObject("BackButton"))
                    {
                        GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = true;
                    }

                    if (iCanFindThisObject("dressBtn"))
                    {
                        GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = true;
                    }

                }

            }
        }
        else
        {
            showHint._showHint = false;
        }
    }

    /// <summary>
    /// This repeats the click branch of Update for callers that send an OnClick message, so a
    /// change to one copy needs mirroring in the other.
    /// </summary>
    void OnClick()
    {
        if (isClickAvailble)
        {
            showHint._showHint = true;
            ActiveDressUpScroller(0);
            foreach (GameObject item in otherItems)
            {
                if (MainItem != item)
                {
                    item.SetActive(false);
                }

            }

            MainItem.SetActive(true);
            
            if (LockOther == true)
            {
                isClickAvailble = false;
            }
            if (ExtraButtons == true)
            {
                if (iCanFindThisObject("BackButton"))
                {
                    GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = false;
                }
                if (iCanFindThisObject("dressBtn"))
                {
                    GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = false;
                }   
            }
            else
            {
                if (iCanFindThisObject("BackButton"))
                {
                    GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = true;
                }

                if (iCanFindThisObject("dressBtn"))
                {
                    GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = true;
                    GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = true;
                }
            }

        }
        else
        {
            showHint._showHint = false;
        }
    }

    /// <summary>
    /// The cycle waits 10 seconds, shows dressBtn and makes it clickable for 3 seconds, then hides
    /// it, and repeats. Starting at t=0, the button is visible from 10 to 13 s, then from 23 to 26
    /// s. The existence check runs only once, so if dressBtn is not found at start, the coroutine
    /// ends immediately.
    /// </summary>
    IEnumerator DressUpButton()
    {
        if (iCanFindThisObject("dressBtn"))
        {

            while (true)
            {
                yield return new WaitForSeconds(10);
                GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = true;
                yield return new WaitForSeconds(3);
                GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
    [HideInInspector]
    public GameObject dressUpRef, eatableObject;

    void StopDressUpButton()
    {
        // The handle is cleared after stopping, so a second call does nothing.
        if (dressUpRoutine != null)
        {
            StopCoroutine(dressUpRoutine);
            dressUpRoutine = null;
        }
    }

    /// <summary>
    /// Index 0 selects the default view, 2 the eatable view, and any other value the dress-up view.
    /// </summary>
    public void ActiveDressUpScroller(int index)
    {
        if (index == 0)
        {
            if (iCanFindThisObject("BackButton"))
            {
                GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = true;
            }

            if (dressUpRef != null)
            {

                dressUpRef.SetActive(false);
            }

            if (eatableObject != null)
            {
                eatableObject.SetActive(false);

            }
            // Stopping before starting keeps two flash loops from running at once.
            StopDressUpButton();
            dressUpRoutine = StartCoroutine(DressUpButton());

        }
        else if (index == 2)
        {
            if (iCanFindThisObject("BackButton"))
            {
                GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = false;
            }

            if (iCanFindThisObject("dressBtn"))
            {
                GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = false;
            }
            
            // The flash loop is stopped so dressBtn stays hidden while the eatable view is open.
            StopDressUpButton();
            if (eatableObject != null)
            {

                // dressUpRef is hidden only when an eatableObject is assigned.
                eatableObject.SetActive(true);
                if (dressUpRef != null)
                {
                    dressUpRef.SetActive(false);
                }

            }


        }
        else
        {
            if (iCanFindThisObject("BackButton"))
            {
                GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = false;
            }

            if (iCanFindThisObject("dressBtn"))
            {
                GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = false;
            }
            StopDressUpButton();
            if (dressUpRef != null)
            {

                // eatableObject is hidden only when a dressUpRef is assigned.
                dressUpRef.SetActive(true);
                if (eatableObject != null)
                {
                    eatableObject.SetActive(false);
                }

            }


        }
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so an inactive BackButton or dressBtn counts as
    /// not found and is left untouched.
    /// </summary>
    bool iCanFindThisObject(string nameOfObjToFind)
    {
        if ((GameObject.Find(nameOfObjToFind) != null))
        {
            return true;
        }
        else
            return false;

    }
}
