/*
 * A click handler that hides shakeMain and re-enables mainWorking clicks: cancel buttons act only
 * while isBackAllow holds, and waterBottleAnim.isBackAllowd clears it; other buttons act only once
 * bntOnMachine.juiceMaked is set.
 */
using UnityEngine;

public class shakeDeactivation : MonoBehaviour {

	public GameObject shakeMain;
	
	public bool isCancel;
	
	public static bool isBackAllow = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if ( Utility.isClicked_2D(GetComponent<Collider2D>())) 
		{
			Utility.SoundPollInitCall();
			if(isCancel)
			{
				if(isBackAllow)
				{
					mainWorking.isClickAvailble = true;
					shakeMain.SetActive(false);
				}
				
			}
			else if(bntOnMachine.juiceMaked)
			{
				mainWorking.isClickAvailble = true;
				shakeMain.SetActive(false);
			}
		}
	}
}
