/*
 * Drives the baby character's face and hand sprites. On Start it registers itself as
 * ProjectManager.babe, swaps the face sprite for babies 1 and 3, and caches the eye and hand
 * objects by name; in the celebration scene it also starts an endless clap loop. The eye
 * coroutines tween an eyeball to a fixed point and back with iTween. ChangeExpression shows a lip
 * sprite from lips and plays sounds through ProjectManager.MFX when it exists. SetObjectReferences
 * must run before the clap or eye coroutines, because they use the cached fields.
 */
using UnityEngine;
using System.Collections;

public class BabyAnimationController : MonoBehaviour {

	public GameObject lipExpression; 					//Lip expression
	public Sprite[] lips;								//Sprites
	private GameObject LeyeBall;						//Eyeball
	private GameObject ReyeBall;						//Eyeball
	private GameObject Lhand;							//Hand
	private GameObject Rhand;							//Hand
	private Vector3 EndPoint;							//Vector3 variable
	private float time = 1.0f;							//Duration
	private float delay;								//Playback time
	private iTween.EaseType EaseType = iTween.EaseType.linear;  //iTween Ease type
	private iTween.LoopType loopType;													//iTween Loop type

	public bool isCelebrationScene;				//Celeberation scene working

	// Use this for initialization
	void Start () 
	{
		//Set Reference for main script
		ProjectManager.babe = this;
		//For Baby 1 and 3 Set Different Face Sprite
		if(AppController.babyNumber == 1 || AppController.babyNumber == 3){
			// Only baby numbers 1 and 3 get the face sprite loaded by name from Resources; any
			// other number keeps the sprite already set in the scene.
			GameObject.Find ("face-for-boy").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("face-for-girl");
		}

		//Set object references
		SetObjectReferences ();

		//Celebration scene and Clap Coroutine
		if (isCelebrationScene) {
					// The coroutine starts after SetObjectReferences, so Lhand and Rhand are
					// already set when the loop first uses them.
					StartCoroutine (ClapAnimation ());
				}
	}

	// Clap Coroutine
	public IEnumerator ClapAnimation( ){
		// Infinte loop
		for(;;)
		{
			// Each cycle shows the normal hands for 0.5 s and then the clap sprites for 0.3 s, so
			// there is one clap every 0.8 s until the coroutine is stopped.
			yield return new WaitForSeconds (0.5f);
			Lhand.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			Rhand.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		 	// The first two children of the Clap object hold the clapping sprites, which are shown
		 	// while the normal hands are hidden.
		 	GameObject.Find ("Clap").transform.GetChild (0).transform.GetComponent<SpriteRenderer>().enabled = true;
		 	GameObject.Find ("Clap").transform.GetChild (1).transform.GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find ("Clap").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds (0.3f);
			Lhand.gameObject.GetComponent<SpriteRenderer>().enabled = true;
			Rhand.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		 	GameObject.Find ("Clap").transform.GetChild (0).transform.GetComponent<SpriteRenderer>().enabled = false;
		 	GameObject.Find ("Clap").transform.GetChild (1).transform.GetComponent<SpriteRenderer>().enabled = false;
		}
	}
	
	//Set Object References
	void SetObjectReferences()
	{
		LeyeBall = GameObject.Find ("left eye");
		ReyeBall = GameObject.Find ("ri8 eye");
		Lhand = GameObject.Find ("left-hand");
		Rhand = GameObject.Find ("r8-hand");
	}
	
	//Left Eye Ball Movement
	public IEnumerator Left_EyeBallMovement()
	{
		// Only the x and y of this point go to MoveTo, so the eyeball's z stays as it is.
		EndPoint = new Vector3(0.47f,0.737f,0.0f);
		time = 1.0f;
		delay = 0.0f;
		loopType = iTween.LoopType.none;
		EaseType = iTween.EaseType.linear;
		// The start is captured before the tween so the second MoveTo can bring the eye back. The
		// outward move takes 1 s, and the coroutine ends as the 1 s return begins.
		Vector3 startPoint = LeyeBall.transform.position;
		iTween.MoveTo(LeyeBall, iTween.Hash("x", EndPoint.x, "y", EndPoint.y, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
		// The wait equals the tween time, so the return starts just as the outward move finishes.
		yield return new WaitForSeconds(time);
		iTween.MoveTo(LeyeBall, iTween.Hash("x",startPoint.x, "y", startPoint.y, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
	}
	
	//Right Eye Ball Movement
	public IEnumerator Right_EyeBallMovement()
	{
		EndPoint = new Vector3(-0.43f,0.737f,0.0f);
		time = 1.0f;
		delay = 0.0f;
		loopType = iTween.LoopType.none;
		EaseType = iTween.EaseType.linear;
		Vector3 startPoint = ReyeBall.transform.position;
		iTween.MoveTo(ReyeBall, iTween.Hash("x", EndPoint.x, "y", EndPoint.y, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
		yield return new WaitForSeconds(time);
		iTween.MoveTo(ReyeBall, iTween.Hash("x",startPoint.x, "y", startPoint.y, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
	}
	
	//Left Hand Movement
	public IEnumerator Left_HandMovement()
	{
		// Yields once and ends without moving anything.
		yield return new WaitForSeconds(0.0f);
	}
	
	//Right Hand Movement
	public IEnumerator Right_HandMovement()
	{
		yield return new WaitForSeconds(0.0f);
	}

	//Change Expression: mouthopen, smile, cry
	public void ChangeExpression(LipAnim lipAnim)
	{
		// Every expression is held for a fixed 1.3 s.
		StartCoroutine (ChangeExpressionHelper(lipAnim, 1.3f));
	}

	//Change Expression Helper Coroutine
	public IEnumerator ChangeExpressionHelper( LipAnim lipAnim, float animtime = 1.3f)
	{
		if (lipAnim == LipAnim.MouthOpen || lipAnim == LipAnim.Smile )
		{
			// lips is indexed by the integer value of LipAnim, so the array order must match the
			// enum values.
			lipExpression.GetComponent<SpriteRenderer>().sprite=lips[(int)lipAnim];
			yield return new WaitForSeconds (animtime);
			// MouthOpen and Smile go back to the Normal sprite after animtime, and the giggle
			// plays after that.
			lipExpression.GetComponent<SpriteRenderer>().sprite=lips[(int)LipAnim.Normal];
			if(ProjectManager.MFX != null)
				ProjectManager.MFX.Play(SoundName.babbyGiggle);
				
		}
		
		else if (lipAnim == LipAnim.Crying)
		{
			// The crying sprite is not reset here and stays until another expression is set.
			lipExpression.GetComponent<SpriteRenderer>().sprite=lips[(int)lipAnim];
			
			if(ProjectManager.MFX != null)
				ProjectManager.MFX.Play(SoundName.babyCry);
			
		}
		// Breath plays after every call, whichever LipAnim value was passed, including ones not
		// handled above.
		if(ProjectManager.MFX != null)
			ProjectManager.MFX.Play(SoundName.breath);
	}
	
	
	//Go To Level Selection Scene
	void GoToSelectionScene()
	{
		// Loads the scene at build index 3.
		Application.LoadLevel (3);
	}
	
	//Go To Home Scene
	void GoToHome()
	{
		// Loads the scene at build index 1.
		Application.LoadLevel (1);
	}
}
