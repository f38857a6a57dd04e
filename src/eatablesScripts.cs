/*
 * Shows or hides the shared food dialog as this object is enabled or disabled. Awake forces
 * loadEatableDialog.CurentState to "St". OnEnable starts the dialog only from "St", and OnDisable
 * stops it only from "S" and clears its sprite, so repeated calls do not fire the animator twice.
 */
using UnityEngine;

public class eatablesScripts : MonoBehaviour {



	public GameObject eatAblesDialog;
	Animator EatableAnim;

	public GameObject Hand;

	void Awake()
	{
		loadEatableDialog.CurentState = "St";
		EatableAnim = eatAblesDialog.GetComponent<Animator> ();
	}

	void Update()
	{
	}


	void OnEnable()
	{
		if (loadEatableDialog.CurentState == "St") {
			loadEatableDialog.CurentState = "S";	
			EatableAnim.SetTrigger ("start");
		}
	}

	void OnDisable()
	{
	if (loadEatableDialog.CurentState == "S") {
			loadEatableDialog.CurentState = "St";
			eatAblesDialog.GetComponent<SpriteRenderer>().sprite = null;
			EatableAnim.SetTrigger ("stop");
		}
	}
	
}
