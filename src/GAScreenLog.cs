/*
 * Reports callName as a screen view each time this object is enabled, through the component on the
 * object named GAv4.
 */
using UnityEngine;

public class GAScreenLog : MonoBehaviour {

	GoogleAnalyticsV4 googleAnalytics;
	public string callName;
	    void OnEnable()
	    {
	    		googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
				googleAnalytics.LogScreen(callName);
	    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
