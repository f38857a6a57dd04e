/*
 * Starts the blender once per cycle. A click on this collider while juiceMaked is false plays the
 * button and blender sounds, hides the hint hand and fires the machine's "start" trigger. The
 * static juiceMaked flag then blocks further clicks until MachinAnimation clears it on enable, and
 * juiceGlassActivation reads it to swap the glass objects.
 */
using UnityEngine;
using System.Collections;

public class bntOnMachine : MonoBehaviour {

	public GameObject machine;
	public static bool isMachineStarted;
	public GameObject hand;
	public static bool juiceMaked =false;
	void Start () {
	
	}
	
	void Update () {
		if (!juiceMaked) {
						if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
							if (ProjectManager.MFX != null) 
							{
								ProjectManager.MFX.Play (SoundName.blender_button_press);
								ProjectManager.MFX.Play (SoundName.blender);
							}
							Debug.Log ("Inside juiceMaked");
								isMachineStarted = true;
								juiceMaked = true;
								hand.SetActive (false);
								machine.GetComponent<Animator> ().SetTrigger ("start");
								StartCoroutine (MachineAnim ());
						}
				}
	}

	IEnumerator MachineAnim()
	{

		yield return new WaitForSeconds (0);
	}
	
	void OnEnable()
	{
		hand.SetActive (true);
	}
}
