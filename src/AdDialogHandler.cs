/*
 * Shows and hides an ad dialog for outside callers, through helpers that start coroutines. Showing
 * fires the main banner's start trigger, opens the dialog one second later and disables
 * DialogHandler's buttons. Hiding scales the dialog to zero over half a second, closes it,
 * re-enables the buttons, stops the animation and restores a banner.
 */
using UnityEngine;
using System.Collections;

public class AdDialogHandler : MonoBehaviour {

   public GameObject mainBanner;
   public GameObject adDialog;//this object will be activated when AdDialog will be shown

   //Called in the begining
   void Start() {
   }


   //===========================Destroy Banner when necessary============================
   private void DestroyBanner() { 
     GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
   }


   //===========================Show Banner disregarding our own disk Banner============================
   private void ShowBanner() {
     // Only an exact YES shows mainBanner; any other stored value, or a missing key (read as
     // empty), falls back to requesting the AdMob banner.
     if (PlayerPrefs.GetString ("CanShowPromotionBanner") == "YES")
     {
        mainBanner.SetActive (true);
     }
     else { 
        GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
     }
   }

   //========================Public functions being called from outside==========================
   public IEnumerator ShowAdDialog () {
      mainBanner.GetComponent<StartStopAnimation>().StartAnimation();
      yield return new WaitForSeconds(1f);
      adDialog.SetActive(true);
      GameObject.Find("DialogController").GetComponent<DialogHandler>().SendMessage("Enable_Disable_Buttons", false);
   }

   public void ShowAdDialogHelper () {
     StartCoroutine(ShowAdDialog());
     // StartCoroutine runs ShowAdDialog up to its first wait, so the start trigger fires, then
     // this call runs about a second before the dialog appears.
     DestroyBanner();
   }

   public IEnumerator HideAdDialog () {
     iTween.ScaleTo (adDialog, iTween.Hash("x", 0, "y", 0, "time", 0.5, "easetype", iTween.EaseType.linear, "delay", 0, "looptype", iTween.LoopType.none));
     yield return new WaitForSeconds(0.5f);
     adDialog.SetActive(false);
     GameObject.Find("DialogController").GetComponent<DialogHandler>().SendMessage("Enable_Disable_Buttons", true);
     mainBanner.GetComponent<StartStopAnimation>().StopAnimation();
     ShowBanner ();
   }

   public void HideAdDialogHelper () {
     StartCoroutine(HideAdDialog());
   }



}
