using UnityEngine;

/// <summary>
/// Plays clip 1 whenever this object is enabled.
/// </summary>
public class foodSoundActive : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable() {
        soundHandLer.playClip(1);
    }
}
