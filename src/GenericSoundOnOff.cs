/*
 * Sound toggle button: the int pref "FuKSound" set to 1 means sound off. When sound is on, the
 * button shows sprite 0 and starts the scene music; when off, it shows sprite 1 and stops all
 * sound. SoundOnOff flips the pref and saves it.
 */
using UnityEngine;

public class GenericSoundOnOff : MonoBehaviour {
	
	//Off Sprite or On Sprite
	public Sprite[] OnOffSprites;
	
	// Use this for initialization
	void Start () {

		// Any value other than 1 counts as on, including a missing key, which GetInt reads as 0.
		if (PlayerPrefs.GetInt ("FuKSound") != 1) {
			gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites [0];
			PlayAudio ();
		} else {
			gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites [1];
			ProjectManager.MFX.StopAll();
		}
		}
	
	//Play Music For Scene
	void PlayAudio()
	{
		// Music is chosen by build index: 1 gives the main menu, 2 level selection, and 3 or
		// higher gameplay; index 0 plays nothing.
		if (Application.loadedLevel == 1) {
			ProjectManager.MFX.Play (SoundName.BGM_Main_Menu, true);
		}
		
		if (Application.loadedLevel == 2) {
			ProjectManager.MFX.Play (SoundName.BGM_Level_Selection, true);
		}
		
		if (Application.loadedLevel >= 3) {
			ProjectManager.MFX.Play (SoundName.BGM_Game_Play, true);
		}
	}

	//Sound On OFf Texture Change 
	void SoundOnOff()
	{
		// A stored 0 switches to off (1); any other value switches to on (0).
		if (PlayerPrefs.GetInt ("FuKSound") == 0) {
			gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites [1];
			ProjectManager.MFX.StopAll ();
			PlayerPrefs.SetInt ("FuKSound", 1);
		} else {
			PlayerPrefs.SetInt ("FuKSound", 0);
			gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites [0];
			PlayAudio();
		}
		// Saving writes the choice to disk so it lasts across sessions.
		PlayerPrefs.Save ();
	}
}
