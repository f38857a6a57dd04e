using UnityEngine;

public class MoreGames : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Ignores taps while isDialogue or EscapeScript.isRatus is set.
		if(!AppController.isDialogue && !EscapeScript.isRatus && Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			Utility.SoundPollInitCall();
			GoogleAnalytics.GAActivity.Call ("generateGAEvent","UX", "touch" ,"MoreGames", null);
			Application.OpenURL("market://search?q=pub:Example+Games+Studio"); 
		}
	}
}
