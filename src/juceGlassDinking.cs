/*
 * Lets the player drag the juice glass to the mother. While the glass is held and OtherObject
 * overlaps glassFilling, several things happen. The mother chosen by motherNumber shows the eating
 * face, and the drinking loop starts. The filling drains through ShowPixels.PixelbyPixelReverse,
 * and status 3 goes to unlockScene. Releasing stops the sound, restores the face, plays an
 * achievement sound and returns the glass to its start point.
 */
using UnityEngine;
using App.ProjectNamespace;

public class juceGlassDinking : MonoBehaviour {

	public bool detected;
	 /// <summary>
	 /// Static, so the last instance to run Start sets the return point for every glass.
	 /// </summary>
	 public static Vector3 initialPosition;
	Vector2 offset;
	public GameObject OtherObject;
	
	public GameObject _unclockScene;
	public GameObject[] mama;
	public GameObject glassFilling;

	bool isDrinkingSoundPlaying;
	
		void Start () {
		initialPosition = this.transform.position;
	}

	/// <summary>
	/// A public entry that restores the mother's face and stops the loop; release runs the same two
	/// steps.
	/// </summary>
	public void stopDrinking()
	{	
		mama [AppController.motherNumber - 1].SendMessage ("ChangeExpressionHelper", LipAnim.Normal);
		soundHandLer.stopSound ();
	}
	
	void Update () {
		if (Utility.isTouched ()) {

						if (Utility.getTouched_Phase2D (0, null) == TouchPhase.Began && GetComponent<Collider2D> () == Physics2D.OverlapPoint (Utility.getPositionVector2 ())) {
								offset = new Vector2 (this.gameObject.transform.position.x - Utility.getPositionVector2 ().x, this.gameObject.transform.position.y - Utility.getPositionVector2 ().y);
								detected = true;
								Utility.SoundPollInitCall ();
						}
	
						if (detected) {
								this.gameObject.transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x, Utility.getPositionVector2 ().y + offset.y, transform.position.z);
								// The overlap tested is between OtherObject and glassFilling, not
								// this collider, so drinking starts when the filling reaches
								// OtherObject.
								if (OtherObject.GetComponent<Collider2D> ().bounds.Intersects (glassFilling.GetComponent<Collider2D> ().bounds)) {
										Debug.Log ("Setting My Drinking Animation");
										if (ProjectManager.MFX != null) 
										{
											// This sound is requested on every overlapping frame,
											// unlike the looped clip below.
											ProjectManager.MFX.Play (SoundName.drinkingJuice);
										}

										mama [AppController.motherNumber - 1].GetComponent<MomyAnimationController>().SendMessage ("ChangeExpressionHelper", LipAnim.Eating);
										// isDrinkingSoundPlaying keeps the looping clip from restarting every
										// frame; it clears on release.
										if(!isDrinkingSoundPlaying)
										{
											isDrinkingSoundPlaying = true;
											soundHandLer.playClip(3,true);
										}
										// Called on each overlapping frame, so the drain advances
										// only while the overlap lasts.
										glassFilling.GetComponent<ShowPixels> ().PixelbyPixelReverse ();
										_unclockScene.GetComponent<unlockScene> ().UpdateStatus (3);
								}
						}
			
						if (Utility.getTouched_Phase2D (0, null) == TouchPhase.Ended && detected) { 
								isDrinkingSoundPlaying = false;
								soundHandLer.stopSound ();
								mama [AppController.motherNumber - 1].SendMessage ("ChangeExpressionHelper", LipAnim.Normal);
								if (ProjectManager.MFX != null) 
								{
									ProjectManager.MFX.Play (SoundName.achievement);

								} 
								detected = false;
								transform.position = initialPosition;
						}
				}
	}
}
