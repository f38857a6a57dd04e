/*
 * Logs a MoreGames analytics event labelled with callName, through the GoogleAnalyticsV4 component
 * found on the GAv4 object.
 */
using UnityEngine;

public class GAMoreGames : MonoBehaviour {
	GoogleAnalyticsV4 googleAnalytics;
	public string callName;

	// Use this for initialization
	void Start () {
		googleAnalytics = GameObject.Find ("GAv4").GetComponent<GoogleAnalyticsV4> ();
	}

	public void OnClickedShowLog(){
		googleAnalytics.LogEvent ("MoreGames", callName, "MainMenu", 3);
	}
}
