/*
 * Draws an immediate-mode dialogue telling the player how many more plays unlock an item, for as
 * long as AppController.showPurchaseDialogue is set, on an object that survives scene loads. OnGUI
 * sets AppController.isDialogue and calls UnlockDialogue, whose close button clears both flags and
 * plays a sound when sound is on.
 */
using UnityEngine;

public class InAppDialogue : MonoBehaviour {
		public GUISkin newSkin;
		private string inAppText;

		void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	void UnlockDialogue()
	{
		// The plural "times" is used only above 1, so a count of 1, 0 or less gets the singular
		// wording.
		if(AppController.toPlay>1){
				 inAppText = "Play "+AppController.toPlay+" more times\n to unlock this item .";
		}else{
		     inAppText = "Play "+AppController.toPlay+" more time\n to unlock this item .";
		}
		
		// Centres a rect sized to the label style's background texture, with each size scaled
		// through getMWidth or getMHeight.
		Rect dialRec = 
			new Rect( Screen.width/2 - AppController.getMWidth( newSkin.GetStyle("label").normal.background.width/2),
			Screen.height/2 -AppController.getMHeight(newSkin.GetStyle("label").normal.background.height/2),
			AppController.getMWidth(newSkin.GetStyle("label").normal.background.width),
			AppController.getMHeight(newSkin.GetStyle("label").normal.background.height));
		GUI.BeginGroup(dialRec,string.Empty,newSkin.GetStyle("label"));
		newSkin.customStyles[2].fontSize = Mathf.CeilToInt(AppController.getMWidth(50));
		newSkin.customStyles[2].normal.textColor = Color.white;
		GUI.Label(new	Rect (AppController.getMWidth(100), AppController.getMHeight(480),0,0),inAppText,newSkin.customStyles[2]);
		if(GUI.Button (new Rect(AppController.getMWidth(220),AppController.getMHeight(670), AppController.getMWidth(newSkin.customStyles[1].normal.background.width), AppController.getMHeight(newSkin.customStyles[1].normal.background.height)),string.Empty,newSkin.customStyles[1]))
		{
			if(AppController.IsSound){
				Utility.SoundPollInitCall();
			}
			AppController.isDialogue =false;
			AppController.showPurchaseDialogue = false;
		}
		GUI.EndGroup();
		
	}
	void OnGUI()
	{
		if(AppController.showPurchaseDialogue)
		{
			AppController.isDialogue =true;
			UnlockDialogue();
		}
	}
	void Update () {
	
	}
}
