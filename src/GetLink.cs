using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System.Security;

/// <summary>
/// Downloads the promo plist once, flattens it into a key/value map and copies selected keys into
/// PlayerPrefs; survives scene loads.
/// </summary>
public class GetLink : MonoBehaviour {

    public ResolutionType ResolutionTypeName;
    WWW www;
	string mainServerUrl = "https://config.example/promo/android.plist";
    public static string myRatingUrl = "https://play.google.com/store/apps/details?id=com.example.babygame";
    Dictionary<string, string> ratingDictionary = new Dictionary<string, string> ();

	void Awake() {
		DontDestroyOnLoad (gameObject);

        // Offline, both flags become "NO"; stored image and store URLs from earlier runs are left
        // as they are.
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
		if (string.IsNullOrEmpty(www.error))
		{			
			ratingDictionary = manipulateXMLString (www.text);
			// A missing key throws here, stopping the coroutine before any later key is stored.
			PlayerPrefs.SetString ("CanshowPromotionIcons",ratingDictionary["CanshowPromotionIcons"].ToString());
			PlayerPrefs.SetString ("CanShowPromotionBanner",ratingDictionary["CanShowPromotionBanner"].ToString());


			switch (ResolutionTypeName) {
			case ResolutionType.Portrait:
				// Keys are before + index + after, e.g. count 2 stores
				// PortraitBottomBanner1ImageUrl and PortraitBottomBanner2ImageUrl.
				Links ("PortraitBottomBanner", 2,"ImageUrl");
				Links ("PortraitDialgueBanner", 2,"ImageUrl");
				break;
			case ResolutionType.LandScape:
				Links ("LandScapeBanner", 2,"ImageUrl");
				break;
			}
			Links ("Banner", 2,"StoreUrl");
			Links ("Image", 7,"Url");
			Links ("Dialog", 7,"BannerImageUrl");
			Links ("Dialog", 7, "BannerStoreUrl");
		}
	}

	void Links(string before,int count,string after){
        for (int i = 1; i<= count; i++)
		{
            Debug.Log(before + i + after);
            PlayerPrefs.SetString (before + i + after, ratingDictionary[before + i + after].ToString());
		}
	}

    /// <summary>
    /// Keys and values are paired by position, so every key needs a string or integer value; more
    /// keys than values throws, and a duplicate key throws in Add.
    /// </summary>
    Dictionary<string, string> manipulateXMLString(string xmlFile) {

        List<string> keyValueList = new List<string>();
		List<string> keyValueList2 = new List<string>();
		Dictionary<string, string> valueObject = new Dictionary<string, string>();

		string theKey = string.Empty;
		string theValue = string.Empty;

		string [] arr = xmlFile.Split (new string[] {"<key>", "<string>", "<integer>"},System.StringSplitOptions.None);

		foreach (string individual in arr) {
			if (individual.Contains ("</key>")) {
				theKey = individual.Replace ("</key>", string.Empty);
				theKey = theKey.Trim ();
				keyValueList.Add (theKey);
			}

			if (individual.Contains ("</string>")) {
				// The last value also holds the closing tags, so it is cut at the first "</".
				if (individual.Contains ("</dict>")) {
					int indexToSplit = individual.IndexOf ("</");
					string tempString = individual;
					if (indexToSplit > 0) {
						tempString = tempString.Substring (0, indexToSplit);
						tempString = tempString.Trim ();
						keyValueList2.Add (tempString);
					}
				}
				else {
					theValue = individual.Replace ("</string>", string.Empty);
					theValue = theValue.Trim ();
					keyValueList2.Add (theValue);
				}
			} else if (individual.Contains ("</integer>")) {
				if (individual.Contains ("</dict>")) {
					int indexToSplit = individual.IndexOf ("</");
					string tempString = individual;
					if (indexToSplit > 0) {
						tempString = tempString.Substring (0, indexToSplit);
						tempString = tempString.Trim ();
						keyValueList2.Add (tempString);
					}
				}
				else {
					theValue = individual.Replace ("</integer>", string.Empty);
					theValue = theValue.Trim ();
					keyValueList2.Add (theValue);
				}
			}
		}

		for (int i = 0; i < keyValueList.Count; i++) {
			valueObject.Add (keyValueList[i], keyValueList2[i]);
		}
		return valueObject;
    }
}
