/*
 * Silences the game's other audio while this object is enabled and restores it on disable. Awake
 * caches the AudioSource on "GamePlayM". Enabling stops that source and all ProjectManager.MFX
 * sounds, and in mp3 mode reports status 0 to unlockScene. Disabling replays the background music
 * unless the "FuKSound" preference is 1, restarts the cached source and re-enables the back
 * button's collider.
 */
using UnityEngine;

public class btnmp3 : MonoBehaviour {

	 AudioSource snd ;
	public bool isMp3 = true;
	public GameObject updateSceneInfo;
	void Awake () {
		if (GameObject.Find ("GamePlayM") != null) {
						snd = GameObject.Find ("GamePlayM").GetComponent<AudioSource>() ;
				}
		// Instances not in mp3 mode start their own audio once, in Awake, when music is on.
		if (!isMp3) {
		if(AppController.IsMusick)
			{
				GetComponent<AudioSource>().Play();
			}
		}
	}
	
	void Update () {
	
	}

	void OnEnable()
	{
				if (snd != null) {

			snd.Stop ();
				}

		if (isMp3) {
						updateSceneInfo.GetComponent<unlockScene> ().UpdateStatus (0);
				}

		if(ProjectManager.MFX != null) ProjectManager.MFX.StopAll();
	}

	void OnDisable()
	{
		if(PlayerPrefs.GetInt("FuKSound") != 1)
		{	
			if(ProjectManager.MFX != null) ProjectManager.MFX.Play(SoundName.BGM_Game_Play, true);
		}
		if (snd != null ) {
						snd.Play ();
				}

		if (GameObject.Find ("BackButton") != null) {
			GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = true;
		}
	}

}
