/*
 * Cycles through songs. Each click advances curentSong modulo the number of shapes, puts the next
 * shape on GobjSongAnim, loads the matching voice clip and fires "change". changeSprite then sets
 * the main shape, marks btnPause.isPlay true and plays the clip if sound is on.
 */
using UnityEngine;

public class btnForward : MonoBehaviour {

	public GameObject GobjSong;
	public GameObject GobjSongAnim;
	public Sprite[] songShapes;
	public AudioClip[] songVoice;
	int curentSong;
	void Start () {
		curentSong = 0;
	}
	
	void Update () {
	


		if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
			// With three shapes, index 2 wraps to 0; songVoice needs at least as many clips as
			// songShapes.
			curentSong = (curentSong+1)%songShapes.Length;
		
			GobjSongAnim.GetComponent<SpriteRenderer>().sprite = songShapes[curentSong];
			GetComponent<AudioSource>().clip = songVoice[curentSong];

			GetComponent<Animator>().SetTrigger("change");
		}
	}

	void changeSprite()
	{
		btnPause.isPlay = true;
		GobjSong.GetComponent<SpriteRenderer>().sprite = songShapes[curentSong];
		if(AppController.IsSound)
		{
			this.GetComponent<AudioSource>().Play();
		}
	}
	

	void OnEnable()
	{
		btnPause.isPlay = true;
		if(AppController.IsSound)
		{
			this.GetComponent<AudioSource>().Play();
		}
	}
	
	void OnDisable()
	{
		this.GetComponent<AudioSource>().Stop();
	}


}
