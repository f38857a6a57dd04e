/*
 * A drag-and-drop towel that dries the baby after rinsing. It only responds while Soap, shampo and
 * Sponge all report not done, and while it overlaps forTowel it adds up dryingTime in seconds.
 * Once that reaches 1 s it reports unlockScene stage 3 and hides the body drops; Shower zeroes
 * dryingTime whenever it sprays.
 */
using UnityEngine;

public class Towel : MonoBehaviour {

	private bool detected;
	private Vector3 initialPosition;
	private Vector2 offset;

	public Sprite spForUse;
	public Sprite spForShow;
	
	public GameObject forTowel;
	
	public GameObject bodyDrop;
	
	public static float dryingTime = 0;
	
	private SpriteRenderer towelSpR;
	
	public GameObject[] baby;
	
	public static bool isThumbAnimCanRun;
	
	public GameObject sceneUnlock;
	
	bool isSoundPlay;
	
	void OnEnable()
	{
		isSoundPlay = false;
		GetComponent<AudioSource>().Stop();
		
		dryingTime = 0f;
		
		isThumbAnimCanRun = false;
	}
	
	void Awake()
	{
		initialPosition = gameObject.transform.position;
		towelSpR = GetComponent<SpriteRenderer>();
	}
	
	void Start() 
	{
	}
	
		
	void Update () {
		
		
		// If one of these flags turns true mid-drag, the release branch is skipped as well, and
		// the towel keeps its dragged position until the flags clear.
		if (Utility.isTouched() && !Soap.isSoapDone && !shampo.isShampoDone  && !Sponge.isSpongDone) 
		{			
			#region Touch Began
			if(Utility.isClicked_2D(GetComponent<Collider2D>())) 
			{
				Utility.SoundPollInitCall();
			}
			
			if (Utility.getTouched_Phase2D(0) == TouchPhase.Began) 
			{
				if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2())) 
				{
					offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x,
						gameObject.transform.position.y -Utility.getPositionVector2().y);
					
					detected = true;
					
					towelSpR.sprite = spForUse;	
				}
			}
			#endregion
			
			if (detected) 
			{
				#region Towel Moved
				gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x,
													Utility.getPositionVector2().y +offset.y,
													transform.position.z);
				
				
				if (gameObject.GetComponent<Collider2D>().bounds.Intersects(forTowel.GetComponent<Collider2D>().bounds)) 
				{
					if(!isSoundPlay)
					{
						isSoundPlay = true;
						 GetComponent<AudioSource>().Play();
					}
					
					// The check comes before the addition, so stage 3 is first reported on the
					// frame after the total passes 1 s, and then again on every overlapping frame.
					if(dryingTime >= 1f)
					{
						sceneUnlock.GetComponent<unlockScene>().UpdateStatus(3);
						
						bodyDrop.SetActive(false);
					}
					
					dryingTime += Time.deltaTime;
				}
				#endregion
			}
				
            #region Touch End
			if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected) 
			{
				isSoundPlay = false;
				
				GetComponent<AudioSource>().Stop();
				
				detected = false;
				
				gameObject.transform.position = initialPosition;
				
				towelSpR.sprite = spForShow;
				
				// isThumbAnimCanRun is cleared only when the towel is released after a full second
				// of drying.
				if(isThumbAnimCanRun && dryingTime >= 1f)
				{		
					isThumbAnimCanRun = false;
				}
			}
			#endregion

		}
	}
}
