using UnityEngine;

public class GAScreenLog : MonoBehaviour {

	GoogleAnalyticsV4 obj;
	public string callName;
	    /// <summary>
	    /// Runs on every enable, so showing this object again logs another screen view.
	    /// </summary>
	    void OnEnable()
	    {
	    		obj = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
				obj.LogScreen(callName);
	    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
