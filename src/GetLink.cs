/*
 * Downloads a remote property list once and copies selected entries into PlayerPrefs, where the
 * banner and dialog code read them. Awake keeps the object across scene loads. With no network, it
 * writes NO to both promotion flags; otherwise it starts GetUrl. GetUrl waits for the download and
 * parses the text with manipulateXMLString. It then stores the two flags and, through Links, the
 * numbered image and store URL keys for the chosen orientation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System.Security;

public class GetLink : MonoBehaviour {

    public ResolutionType ResolutionTypeName;
    WWW www;
	string mainServerUrl = "https://config.example/promo/android.plist";
    /// <summary>
    /// MoreGamesBanner compares stored Banner store URLs against this to find this game's own slot.
    /// </summary>
    public static string myRatingUrl = "https://play.google.com/store/apps/details?id=com.example.babygame";
    Dictionary<string, string> promoValues = new Dictionary<string, string> ();

	void Awake() {
		DontDestroyOnLoad (gameObject);

        if(Application.internetReachability == NetworkReachability.NotReachable)
        { 
               PlayerPrefs.SetString ("CanshowPromotionIcons","NO");
               PlayerPrefs.SetString ("CanShowPromotionBanner","NO");
               Debug.Log ("Error. Check internet connection!");
        }
        else
		{
               Debug.Log ("internet connection is available");
               StartCoroutine (GetUrl(mainServerUrl));
        }
               

	}

	void OnEnable () {
	}

	
	// Update is called once per frame
	void Update () {	
	}

	IEnumerator GetUrl(string url) {
		www = new WWW(url);
		yield return www;
		// On error nothing is written, so PlayerPrefs keep values from an earlier run, if any.
		if (string.IsNullOrEmpty(www.error))
		{			
			promoValues = manipulateXMLString (www.text);
			// A key missing from the list throws KeyNotFoundException here or in Links, ending the
			// coroutine before later keys are stored.
			PlayerPrefs.SetString ("CanshowPromotionIcons",promoValues["CanshowPromotionIcons"]);
			PlayerPrefs.SetString ("CanShowPromotionBanner",promoValues["CanShowPromotionBanner"]);


			switch (ResolutionTypeName) {
			case ResolutionType.Portrait:
				// Keys are prefix + index + suffix, e.g. count 2 stores
				// PortraitBottomBanner1ImageUrl and PortraitBottomBanner2ImageUrl.
				Links ("PortraitBottomBanner", 2,"ImageUrl");
				Links ("PortraitDialgueBanner", 2,"ImageUrl");
				break;
			case ResolutionType.LandScape:
				Links ("LandScapeBanner", 2,"ImageUrl");
				break;
			}
			// These run for both orientations; Links("Image", 7, "Url") stores Image1Url through
			// Image7Url.
			Links ("Banner", 2,"StoreUrl");
			Links ("Image", 7,"Url");
			Links ("Dialog", 7,"BannerImageUrl");
			Links ("Dialog", 7, "BannerStoreUrl");
		}
	}

	void Links(string prefix,int count,string suffix){
        for (int i = 1; i<= count; i++)
		{
            Debug.Log(prefix + i + suffix);
            PlayerPrefs.SetString (prefix + i + suffix, promoValues[prefix + i + suffix]);
		}
	}

    /// <summary>
    /// Parses by splitting on tags and pairs keys with values by position. A value of any other
    /// type adds no value and shifts every later pair. Fewer values than keys makes values[i]
    /// throw, and a repeated key makes Add throw.
    /// </summary>
    Dictionary<string, string> manipulateXMLString(string xmlText) {

        List<string> keys = new List<string>();
		List<string> values = new List<string>();
		Dictionary<string, string> result = new Dictionary<string, string>();

		string theKey = string.Empty;
		string theValue = string.Empty;

		// "<key>A</key><string>x</string>" splits into "", "A</key>" and "x</string>", giving key
		// A and value x.
		string [] parts = xmlText.Split (new string[] {"<key>", "<string>", "<integer>"},System.StringSplitOptions.None);

		foreach (string individual in parts) {
			if (individual.Contains ("</key>")) {
				theKey = individual.Replace ("</key>", string.Empty);
				theKey = theKey.Trim ();
				keys.Add (theKey);
			}

			if (individual.Contains ("</string>")) {
				// The last value's piece also holds the closing dict and plist tags, so it is cut
				// at the first "</"; an empty last value adds nothing.
				if (individual.Contains ("</dict>")) {
					int indexToSplit = individual.IndexOf ("</");
					string tempString = individual;
					if (indexToSplit > 0) {
						tempString = tempString.Substring (0, indexToSplit);
						tempString = tempString.Trim ();
						values.Add (tempString);
					}
				}
				else {
					theValue = individual.Replace ("</string>", string.Empty);
					theValue = theValue.Trim ();
					values.Add (theValue);
				}
			} else if (individual.Contains ("</integer>")) {
				if (individual.Contains ("</dict>")) {
					int indexToSplit = individual.IndexOf ("</");
					string tempString = individual;
					if (indexToSplit > 0) {
						tempString = tempString.Substring (0, indexToSplit);
						tempString = tempString.Trim ();
						values.Add (tempString);
					}
				}
				else {
					theValue = individual.Replace ("</integer>", string.Empty);
					theValue = theValue.Trim ();
					values.Add (theValue);
				}
			}
		}

		for (int i = 0; i < keys.Count; i++) {
			result.Add (keys[i], values[i]);
		}
		return result;
    }
}
