/*
 * Keeps a persistent object that starts the Vungle ad SDK and handles its events. Callers set the
 * static simpleAd or rewardedAd flag before showing an ad. When a rewarded ad is watched to the
 * end, "VideoWatched" is sent to the object named in the "ObjectToFind" pref, and both flags are
 * cleared after every finished ad.
 */
using UnityEngine;

public class InitializeVungle : MonoBehaviour {

	public static bool simpleAd = false;
	public static bool rewardedAd = false;

	// Use this for initialization
	void Start () {
		//DonDestroyOnLoad
		GameObject.DontDestroyOnLoad (gameObject);

		Vungle.init("YOUR_VUNGLE_APP_ID", "iosKey", "vungleTest");
	}

	//Subscribe to the Vungle events
	void OnEnable() {
		// Subscribing here and unsubscribing in OnDisable keeps the handlers from being registered
		// twice when the object is re-enabled.
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdFinishedEvent += onAdFinishedEvent;
		Vungle.adPlayableEvent += adPlayableEvent;
	}
	
	void OnDisable() {
		Vungle.onAdStartedEvent -= onAdStartedEvent;
		Vungle.onAdFinishedEvent -= onAdFinishedEvent;
		Vungle.adPlayableEvent -= adPlayableEvent;
	}
	
	void onAdStartedEvent() {
		Debug.Log("onAdStartedEvent");
	}
	
	void onAdFinishedEvent( AdFinishedEventArgs arg ) {

		if(arg.IsCompletedView)
		{
			if(rewardedAd)
			{
				Debug.Log("It was a rewarded Ad");
				// The named object must exist in the current scene; SendMessage calls its
				// VideoWatched method.
				GameObject.Find(PlayerPrefs.GetString ("ObjectToFind")).SendMessage ("VideoWatched");

			}
			if(simpleAd)
			{
				Debug.Log("It was a simple Ad");
			}
		}
		// The flags are cleared whether or not the view completed, so a skipped ad gives no
		// reward.
		simpleAd = false;
		rewardedAd = false;
		Debug.Log("onAdFinishedEvent. watched: " + arg.TimeWatched + 
		          ", length: " + arg.TotalDuration + 
		          ", isCompletedView: " + arg.IsCompletedView);
	}
	
	void adPlayableEvent( bool playable ) {
		Debug.Log("adPlayableEvent: " + playable);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
