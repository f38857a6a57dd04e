/*
 * Shows an interstitial as soon as the object wakes, from Chartboost if one is cached and
 * otherwise from the AdMob object, then asks Chartboost to cache another on Start.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartBoostCallGameLoopEnd : MonoBehaviour {
		void Awake () {
		if(Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.showInterstitial(CBLocation.Default);
		else
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
	}
		void Start () {
				if(!Chartboost.hasInterstitial(CBLocation.Default))
					Chartboost.cacheInterstitial(CBLocation.Default);		
				}

	
}
