// Stand-in for the Google Analytics v4 plug-in component: records each logged event and screen
// in "logged" ("event:category/action/label/value", "screen:title").
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {

	public List<string> logged = new List<string>();

	public void LogEvent(string category, string action, string label, long value) {
		logged.Add("event:" + category + "/" + action + "/" + label + "/" + value);
	}

	public void LogScreen(string title) {
		logged.Add("screen:" + title);
	}
}
