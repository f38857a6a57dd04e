/*
 * Toggles the song audio on btnForward's AudioSource between paused and playing on each click. The
 * state is shared through the static isPlay, and the button shows toggle_Sprites[0] while paused
 * and toggle_Sprites[1] while playing.
 */
using UnityEngine;

public class btnPause : MonoBehaviour {

	public GameObject btnForward;
	public static bool isPlay;
	public Sprite[] toggle_Sprites;
	void Start () {
	
		isPlay = true;
	}
	
	void Update () {
	
		if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
					Utility.SoundPollInitCall ();
					if (isPlay) {
							btnForward.GetComponent<AudioSource> ().Pause ();
							isPlay = false;
							this.gameObject.GetComponent<SpriteRenderer> ().sprite = toggle_Sprites [0];
					} else {
							btnForward.GetComponent<AudioSource> ().Play ();
							isPlay = true;
							this.gameObject.GetComponent<SpriteRenderer> ().sprite = toggle_Sprites [1];
					}
		}
	}

	void OnEnable()
	{
		
		// Enabling resets only the flag; the sprite keeps whatever it showed last.
		isPlay = true;
		
	}
}
