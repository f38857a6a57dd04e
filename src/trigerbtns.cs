/*
 * Steps AppController.sceneNo by one when its collider is clicked: the previous button decreases
 * it while it is above start, the other button increases it while it is below end, and both big
 * panels get the matching animation trigger. Clicks at a limit do nothing, so a sceneNo starting
 * inside start to end stays there.
 */
using UnityEngine;

public class trigerbtns : MonoBehaviour
{
	public bool Isprevious; 
	public int start;
	public int end;
	public GameObject leftBig;
	public GameObject rightBig;
	void Start ()
	{
	
	}

	void Update ()
	{

		if (Utility.isClicked_2D (GetComponent<Collider2D> ()))
		{
			Utility.SoundPollInitCall ();
		if (Isprevious) 
		{
            if (AppController.sceneNo > start)
            {
                AppController.sceneNo = AppController.sceneNo - 1;
                // The previous button fires the "next" trigger and the forward button fires
                // "previous"; the names are used as they stand.
                leftBig.GetComponent<Animator>().SetTrigger("next");
                rightBig.GetComponent<Animator>().SetTrigger("next");
            }	
		} 
		else 
		{
			if (AppController.sceneNo < end)
			{
                // With end 10, sceneNo 9 goes to 10 and further clicks are ignored.
                AppController.sceneNo = AppController.sceneNo + 1;
                leftBig.GetComponent<Animator>().SetTrigger("previous");
                rightBig.GetComponent<Animator>().SetTrigger("previous");
			}
					
		}
		}
	}

}
