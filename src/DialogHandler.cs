using UnityEngine;
using UnityEngine.UI;

public class DialogHandler : MonoBehaviour {

	//Assigne all panel in editor
	public GameObject ExitDialog, RateUsDialog, adFreeDialog;
	//Assigne all buttons to diable in editor 
	public GameObject[] ButtonsToDeactivate;

	//Start Method
	void Start () {
		// Reactivates whatever ProjectManager tracks as active in this scene, when one is set.
		if(ProjectManager.activeInScene != null)
			ProjectManager.activeInScene.ActivateThisObject(true);
		//If Ads Is Off Then De-Active Some GameObjects 
		if(PlayerPrefs.GetInt("RemoveAds") == 1){
			// With RemoveAds at 1, ad objects are removed; an "AdMob" object must exist, since its
			// banner is destroyed without a null check.
			Destroy(GameObject.Find("ad-free"));
			Destroy(GameObject.Find("Canvas Potrait"));
			Destroy(GameObject.Find("Check Links"));
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();

			// Covers Banner1 to Banner6.
			for(int i=1;i<7;i++)
			{
				Destroy(GameObject.Find ("Banner"+i));
			}
		}
	}
	
	//Update Method 
	void Update () {
		//Go Back to Exit DIalog Or Rate US Panel
		if (!AppController.isDialogue &&  Input.GetKeyUp(KeyCode.Escape))
		{
			// Back is handled only in scene 1; buttons are disabled first so they cannot be
			// pressed behind the dialog.
			if(Application.loadedLevel == 1 )
			{
				Enable_Disable_Buttons(false);
				// The rate dialog keeps showing until the store has been opened once through
				// GoToPlayStore, then the exit dialog shows.
				if(PlayerPrefs.GetInt("RateUs") == 0)
				ShowRateUsDialog();
				else
				ShowExitDialog();
			}
		}
	}
	
	//Universal Close Dialog 
	void CloseDialog()
	{
		Debug.Log ("CloseDialog");
		Enable_Disable_Buttons(true);
		ExitDialog.SetActive(false);
		RateUsDialog.SetActive(false);
		adFreeDialog.SetActive(false);
	}
	
	//Exit Application
	void ExitApplication()
	{
		Application.Quit();
	}
	
	//Show Rate Us Dialog
	void ShowRateUsDialog()
	{
		ExitDialog.SetActive(false );
		adFreeDialog.SetActive(false);
		RateUsDialog.SetActive(true );
	}
	
	//Show Exit Dialog
	void ShowExitDialog()
	{
		ExitDialog.SetActive(true );
		adFreeDialog.SetActive(false);
		RateUsDialog.SetActive(false);
	}
	
	//Show AdFree Dialog
	void ShowAdFreeDialog()
	{
		Enable_Disable_Buttons(false);
		ExitDialog.SetActive(false );
		RateUsDialog.SetActive(false);
		adFreeDialog.SetActive(true );
	}
	
	//Go To Play Store
	void GoToPlayStore()
	{
		// Works once only; after RateUs is set to 1 later calls do nothing.
		if(PlayerPrefs.GetInt("RateUs") == 0 )
		{
			Debug.LogError("Going To PlayStore");
			PlayerPrefs.SetInt("RateUs", 1);
			CloseDialog();
			OpeningPlayStore ();
		}
	}
	
	//Go To Play Store
	public void OpeningPlayStore ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.newbornbaby&hl=en");
	}
	
	//Go To  Play Button
	void PlayButton()
	{
		Application.LoadLevel (2);
	}

	//Enable Disable All Buttons
	public void Enable_Disable_Buttons(bool value){
		foreach(GameObject item in ButtonsToDeactivate ){
			if(item != null){
				// Objects with a BoxCollider toggle that, all others must carry a Button.
				if(item.transform.GetComponent<BoxCollider>() != null){
					item.transform.GetComponent<BoxCollider>().enabled = value;
				} else {
					item.transform.GetComponent<Button>().enabled = value;
				}
			}
		}
	}

	//Privacy Policy
	public void PrivacyPolicy ()
	{
		Application.OpenURL ("https://www.studio.example/privacy-policy/");
	}
}
