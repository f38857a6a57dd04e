/*
 * Caches a Chartboost interstitial on wake. On Start, if AppController.chartBoostMainMenu is set,
 * it shows the cached interstitial, or the AdMob object's interstitial when none is cached yet.
 */
using UnityEngine;
using ChartboostSDK;


public class ChartBoostCall : MonoBehaviour {

		// Use this for initialization
		void Awake () {
		if(!Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.cacheInterstitial(CBLocation.Default);
		if(!Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.cacheInterstitial(CBLocation.Default);
				
		}
		void Start()
		{
				if(AppController.chartBoostMainMenu)
				{
			if(Chartboost.hasInterstitial(CBLocation.Default))	
				Chartboost.showInterstitial(CBLocation.Default);
			else
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
				// Cleared after a single attempt, so the ad appears only once each time the flag
				// is raised.
				AppController.chartBoostMainMenu=false;
				}
				// Requests a new cache after a show, since the shown ad may have used the cached
				// one.
				if(!Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.cacheInterstitial(CBLocation.Default);
		}
		// Update is called once per frame
		void Update () {
		}
		void ShowChartBoostMainMenu()
		{
		if(Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.showInterstitial(CBLocation.Default);
		}
}
