/*
 * Drives the juice machine's visuals and sounds. Enabling hides the glass filling, flavour and
 * water and clears bntOnMachine.juiceMaked. FlverActivation shows the flavour with a looping clip,
 * and FlaverShakeCompletion shows the filled glass and particles and sets
 * shakeDeactivation.isBackAllow.
 */
using UnityEngine;

public class MachinAnimation : MonoBehaviour {
 public GameObject Flaver;

 public GameObject glassFilling;
 public GameObject particles;
	public GameObject waterSprite;
	public GameObject jugCap;
	
	public GameObject ShakeMain;
	void Start () {
	
	}
	
	void Update () {
	
	}

	void FlverActivation()
	{
		soundHandLer.playClip (0, true);
		Flaver.SetActive (true);
	}

	void FlaverShakeCompletion()
	{ 
		soundHandLer.playClip (1, false);
		shakeDeactivation.isBackAllow = true;
		glassFilling.SetActive (true);
		particles.SetActive (true);
		soundHandLer.playClip (7, false);

		
}

	void OnEnable()
	{
		glassFilling.SetActive (false);
		Flaver.SetActive (false);
		bntOnMachine.juiceMaked = false;
		waterSprite.SetActive (false);
	}

	void OnDisable()
	{
		// The jug cap is hidden on disable only when both fruit and water were added.
		if (shakeBtnClick.IsFruits && shakeBtnClick.isWater) {
			jugCap.GetComponent<SpriteRenderer>().enabled = false;
		}
	}


}
