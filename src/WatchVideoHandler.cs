/*
 * Gates a button behind a rewarded video unless ads are removed or this object's video was already
 * watched. Awake saves the button's original target and message and reroutes presses to
 * WatchVideoCaller, which asks the object named "WatchVideoHandler" to show an ad. VideoWatched
 * then stores a flag keyed by gameObject.name and restores the button or switches to dragging.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WatchVideoHandler : MonoBehaviour
{
    private GameObject currTargetObject;
    private string currMessageName;
    private BoxCollider2D coll;

    void Awake()
    {

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (!hasVideoWatched())
            {

                // The saved name tells the ad handler which object to reward.
                PlayerPrefs.SetString("ObjectToFind", gameObject.name);
                currTargetObject= gameObject.GetComponent<tk2dButton>().targetObject;
                currMessageName = gameObject.GetComponent<tk2dButton>().messageName;
                gameObject.GetComponent<tk2dButton>().targetObject = gameObject;
                gameObject.GetComponent<tk2dButton>().messageName = "WatchVideoCaller";
               
                
            }
            else
            {

                DestroyVideoButton();
            }
        }
        else
        {

            DestroyVideoButton();

        }

    }

    /// <summary>
    /// Clearing the flag makes the next Awake gate the button again.
    /// </summary>
    void ResetPlayerPrefs()
    {
        PlayerPrefs.SetInt(gameObject.name, 0);
    }
    public bool hasVideoWatched()
    {
        // GetInt returns 0 for a missing key, so objects never rewarded count as unwatched.
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
        {

            return true;
        }
        else {
            return false;

        }

    }

    public void WatchVideoCaller()
    {
        if (GameObject.Find("WatchVideoHandler") != null)
        {

            PlayerPrefs.SetString("ObjectToFind", gameObject.name);
            GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");


        }
    }
    public void VideoWatched()
    {

        PlayerPrefs.SetInt(gameObject.name, 1);
        // A saved message containing "EnableDragableCollider" is replaced by a drag collider
        // rather than restored.
        if (!currMessageName.Contains("EnableDragableCollider"))
        {
            gameObject.GetComponent<tk2dButton>().targetObject = currTargetObject;
            gameObject.GetComponent<tk2dButton>().messageName = currMessageName;
        }
        else 
        {
            StartCoroutine(EnableDragableCollider());
        }
        DestroyVideoButton();

        
       
        


    }

    void DestroyVideoButton()
    {
        // Destroy is deferred to frame end, so childCount and indices stay stable during this
        // loop.
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {


            if (gameObject.transform.GetChild(i).transform.name.Contains("video"))
            {


                Destroy(gameObject.transform.GetChild(i).transform.gameObject);
            }
        }


    }

    IEnumerator EnableDragableCollider()
    {
        Destroy(gameObject.GetComponent<tk2dButton>());
        Destroy(gameObject.GetComponent<BoxCollider>());
        // Destroy is deferred, so the wait lets the 3D BoxCollider go before a BoxCollider2D is
        // added.
        yield return new WaitForSeconds(1f);
        gameObject.AddComponent<BoxCollider2D>();
        gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.81f, 0.83f);
        gameObject.GetComponent<DragEatableListner>().enabled = true;



    }



}
