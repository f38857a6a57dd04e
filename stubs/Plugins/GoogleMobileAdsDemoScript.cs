// Stand-in for the AdMob (Google Mobile Ads) script: records whether the banner is shown and how
// many interstitials were shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public bool bannerShown;
	public int interstitialsShown;

	public void RequestBanner() { bannerShown = true; }
	public void DestroyBanner() { bannerShown = false; }
	public void ShowInterstitial() { interstitialsShown++; }
}
