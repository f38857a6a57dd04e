/*
 * Lets the player drag a food sprite onto the mother's mouth, where it fades out over a few frames
 * and then snaps back to its start point. While the food is dragged over the mouth, the shared
 * dialog state in loadEatableDialog.CurentState changes from "S" to "St", the dialog stops, the
 * selected mother opens her mouth and progress 2 goes to unlockScene. After the fade a timer runs.
 * When it ends, the dialog restarts and the item scroller takes clicks again. The mother comes
 * from mama by AppController.motherNumber, which counts from 1.
 */
using UnityEngine;
using App.ProjectNamespace;

public class DragEatableListner : MonoBehaviour {

	public bool detected;
	Vector3 initialPosition;
	Vector2 offset;
	SpriteRenderer sprendrer;
	public GameObject mumMouth;

	bool isEatAllow;
	public GameObject[] mama;

	public GameObject Dialog;

	bool isStoped;
	bool isDelayRunning;
	float timeCounter;
	float timeDelay;

	public GameObject scrollerl;
	public GameObject _unclockScene;

	Animator mamaAnim;
	
	void Awake()
	{
		initialPosition = this.gameObject.transform.position;
		// motherNumber counts from 1, so mother 1 maps to mama[0], and a value of 0 or above
		// mama.Length throws here.
		if (mama [AppController.motherNumber - 1].GetComponent<Animator> () != null) {
			mamaAnim = mama [AppController.motherNumber - 1].GetComponent<Animator> ();
		}
	}

	void Start ()
	{
		sprendrer = this.GetComponent<SpriteRenderer> ();
	}

	void Update () {
		if (Utility.isTouched()){

		// A drag starts only when the topmost collider at the touch point is this one and no drag
		// is already in progress.
		if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()) && !detected)
		{

				// The offset keeps the grabbed point under the finger; e.g. an object at (2,1)
				// touched at (1.5,1) gives offset (0.5,0), so it does not jump to centre on the
				// touch.
				offset= new Vector2(this.gameObject.transform.position.x- Utility.getPositionVector2().x,this.gameObject.transform.position.y- Utility.getPositionVector2().y);
				detected = true;
		}
		
	  if(detected)
		{
				this.gameObject.transform.position = new Vector3(Utility.getPositionVector2().x+offset.x,
				                                                 Utility.getPositionVector2().y+offset.y,transform.position.z);
				if(mumMouth.GetComponent<Collider2D>().bounds.Intersects(this.gameObject.GetComponent<Collider2D>().bounds))
				{
					isEatAllow = true;
					// isStoped makes the dialog stop and the mouth change happen once per bite; it
					// clears only when the delay timer ends.
					if(!isStoped)
					{
						
						if (loadEatableDialog.CurentState == "S") {
							loadEatableDialog.CurentState = "St";
							Dialog.GetComponent<SpriteRenderer> ().sprite = null;
							Dialog.GetComponent<Animator> ().SetTrigger ("stop");

						}
						Debug.Log("Name Of Object"+mama[AppController.motherNumber - 1].gameObject.name);
						mama [AppController.motherNumber - 1].GetComponent<MomyAnimationController>().SendMessage("MommyChangeExpression", LipAnim.MouthOpen);
						isStoped = true;

					}
					soundHandLer.playClip(4,false);
					_unclockScene.GetComponent<unlockScene>().UpdateStatus(2);
				}
				
				// Once the mouth has been touched, isEatAllow stays true, so the fade goes on
				// every dragged frame even if the food moves off the mouth.
				if(isEatAllow)
				{
					Debug.Log ("inside is eatAllow");
					
					// Alpha drops by 0.10 per frame, so from 1 it reaches 0 or just below in about
					// ten frames.
					sprendrer.color = new Color(sprendrer.color.r,sprendrer.color.g,sprendrer.color.b,sprendrer.color.a-0.10f);
					
					if(sprendrer.color.a <= 0)
					{
						timeCounter = 0;
						isDelayRunning = true;
						
						detected=false;
						
						isEatAllow = false;
						// The wait is 3 seconds when the chosen food matches the one the dialog
						// asked for, otherwise 4.
						if (ListnarEatables.SelectedEatable == AppController.MC_EatableNumber) {
							timeDelay = 3f;
						}
						else {
							timeDelay = 4;
						}
						this.scrollerl.GetComponent<ItemButtonScroller>().isClickAllow = false;
						sprendrer.color = new Color(sprendrer.color.r,sprendrer.color.g,sprendrer.color.b,1);
						this.gameObject.transform.position = initialPosition;
						
					}
				}
				
			}





			
		// Releasing before the fade ends restores full alpha and the start position.
		if(Utility.getTouched_Phase2D(0, null) == TouchPhase.Ended && detected)
		{

			Debug.Log ("color is now transparent");
			detected=false;
			
			sprendrer.color = new Color(sprendrer.color.r,sprendrer.color.g,sprendrer.color.b,1);
			this.gameObject.transform.position = initialPosition;
			
			}		
		}
		
		
		// This runs outside the touch check, so the delay finishes even while no finger is on
		// screen.
		if (isDelayRunning) {
			timeCounter += Time.deltaTime;
			if (timeCounter >= timeDelay) {
				isStoped = false;
				if(loadEatableDialog.CurentState == "St")
				{
					
					loadEatableDialog.CurentState = "S";
					Dialog.GetComponent<Animator>().SetTrigger("start");
					
				}
				
				timeCounter = 0;
				isDelayRunning = false;
				this.scrollerl.GetComponent<ItemButtonScroller>().isClickAllow = true;
			}
		}
	}
}
