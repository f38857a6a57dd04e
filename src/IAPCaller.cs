/*
 * Logs an analytics event, then starts a purchase of "nbl_unlock_all" through an InAppBtn
 * component found by name.
 */
using UnityEngine;
public class IAPCaller : MonoBehaviour {
    private GoogleAnalyticsV4 googleAnalytics;
    public IAPCaller() {
    }
    private void Start () {
        googleAnalytics = GameObject.Find ("GAv4").GetComponent<GoogleAnalyticsV4>();

    }
    public void CallUnityIAP()
    {

        // Needs Start to have run first, or googleAnalytics is still null.
        OnClickedShowLog ();
        Debug.LogError ("UIAPCaller");
        GameObject.Find ("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("nbl_unlock_all");
    }
    public void OnClickedShowLog(){
        googleAnalytics.LogEvent("AdFree", "BuyButtonClicked", "MainMenu", 3);
    }
}
