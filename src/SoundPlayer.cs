using UnityEngine;
using System.Collections;
using App.ProjectNamespace;
using UnityEngine.SceneManagement;

public class SoundPlayer : MonoBehaviour {

	public SoundName soundToPlay =SoundName.BGM_Main_Menu;
	public bool loop;

	// Use this for initialization
	void Start () {

        if (SceneManager.GetActiveScene().name.Contains("main")) {
            
        }

        // Stops the previous scene's sounds first so music does not stack.
        ProjectManager.MFX.StopAll();

		// play back ground sounds of scene if present
		if (PlayerPrefs.GetInt ("FuKSound") != 1) {
            ProjectManager.MFX.Play (soundToPlay, loop);
		}
	}

    IEnumerator PlayMamaVOs() {

        // The int upper bound is exclusive, so this picks one of mamaVO_1 to mamaVO_6.
        ProjectManager.MFX.Play((SoundName)Random.Range((int)SoundName.mamaVO_1, (int)SoundName.mamaVO_6 + 1));


        yield return new WaitForSeconds(3);


    }
	
}
