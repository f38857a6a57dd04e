/*
 * Steps of a water-pouring sequence for the bottle: startParticles plays clip 6 and shows the
 * particles, ShowWater stops the sound and shows the water, and resetBottle restores the bottle
 * and cap, sets shakeBtnClick.isWater and hides this object. isBackAllowd blocks the shake
 * screen's cancel button.
 */
using UnityEngine;

public class waterBottleAnim : MonoBehaviour {

	public GameObject waterBottle;
	public GameObject waterBottleCap;
	public GameObject Water;
	public GameObject WaterParticle;
	
	Vector3 initalPosition;
	// Use this for initialization
	void Awake ()
	{
		initalPosition = transform.position;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void resetBottle()
	{
		transform.position = initalPosition;
		shakeBtnClick.isWater = true;
		// Deactivating this object does not stop the method, so the lines after it still run.
		gameObject.SetActive(false);
		waterBottle.GetComponent<SpriteRenderer>().enabled = true;
		waterBottleCap.SetActive(true);
		WaterParticle.SetActive(false);
	}
	
	void ShowWater()
	{
		soundHandLer.stopSound();
		WaterParticle.SetActive(false);
		Water.SetActive(true);
	}
	
	void startParticles()
	{
		soundHandLer.playClip(6,true);
		WaterParticle.SetActive(true);
	}
	
	void isBackAllowd() 
	{
		shakeDeactivation.isBackAllow = false;
	}
}
