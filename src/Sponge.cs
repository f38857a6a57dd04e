/*
 * A drag-and-drop sponge that scrubs shampoo into the Hat and moch layers. While it overlaps
 * ForSpong and shampo.isShampoDone is set, each frame raises hatMochAlpha and lowers shampooAlpha
 * by 0.01, choosing the Hat and moch sprites by AppController.HatMoch. Once shampoo drops below
 * 0.8 it sets shampoEnd and spongForShampo, and the block at the end of Update finishes both fades
 * without a touch. The statics it changes are the ones Shower reads and rinses, and OnEnable
 * resets them.
 */
using UnityEngine;

public class Sponge : MonoBehaviour {

	private bool detected;
	public static bool isSpongDone;

	public static bool shampoEnd;
	
	private Vector3 initialPosition;
	
	private Vector2 offset;
	
	private float scrubTime;
	
	public static float hatMochAlpha;
	public static float shampooAlpha = 1f;
	
	private bool spongForShampo;
	
	public GameObject ForSpong;
	public GameObject forShampo;
	
	public GameObject Hat,moch,hand;
	
	private SpriteRenderer HatSpR,mochSpR,forShampoSpR;
	
	public Sprite[] HatSp,mochSp;

	bool isSoundPlay;
	
	public GameObject []baby;
	
	void OnEnable()
	{
		isSoundPlay = false;
		GetComponent<AudioSource>().Stop();
		
		isSpongDone = false;
		shampoEnd = false;
		
		hatMochAlpha = 0f;
		shampooAlpha = 1f;
	}
	
	void Awake()
	{
		initialPosition = gameObject.transform.position;
		HatSpR = Hat.GetComponent<SpriteRenderer>();
		mochSpR = moch.GetComponent<SpriteRenderer>();
		forShampoSpR = forShampo.GetComponent<SpriteRenderer>();
	}
	void Start()
	{
		
	}
	
	void Update () {
		
		
		if (Utility.isTouched()) 
		{	
			#region Touch began
			if (Utility.getTouched_Phase2D(0) == TouchPhase.Began) 
			{
				if(Utility.isClicked_2D(GetComponent<Collider2D>())) 
				{
					Utility.SoundPollInitCall();
				}
				
				if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2())) 
				{
					offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x,
						gameObject.transform.position.y -Utility.getPositionVector2().y);
					// Grabbing the sponge hides the hand.
					hand.SetActive(false);
					detected = true;
				}
			}
			#endregion	
			
			if (detected) 
			{
				#region Touch moved
				
				gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x,
													Utility.getPositionVector2().y +offset.y,
													transform.position.z);
				
				
				if (gameObject.GetComponent<Collider2D>().bounds.Intersects(ForSpong.GetComponent<Collider2D>().bounds)) 
				{
					if(!isSoundPlay)
					{
						isSoundPlay = true;
						 GetComponent<AudioSource>().Play();
					}
					
					// AppController.HatMoch must be a valid index into both HatSp and mochSp.
					HatSpR.sprite = HatSp[AppController.HatMoch];
					mochSpR.sprite = mochSp[AppController.HatMoch];
					
					
					if(shampo.isShampoDone)
					{
						// Keeps going while either alpha has not reached its end; starting from 0
						// and 1, both get there after about 100 frames.
						if(hatMochAlpha < 1f || shampooAlpha > 0f)
						{
							if (scrubTime <= 2f) 
							{
								HatSpR.color = new Color(HatSpR.color.r,HatSpR.color.g,HatSpR.color.b,hatMochAlpha);
								mochSpR.color = new Color(mochSpR.color.r,mochSpR.color.g,mochSpR.color.b,hatMochAlpha);
									
								forShampoSpR.color = new Color(forShampoSpR.color.r,forShampoSpR.color.g,forShampoSpR.color.b,shampooAlpha);
							}
								
							hatMochAlpha += 0.01f;
							shampooAlpha -= 0.01f;
							scrubTime += Time.deltaTime;
							
							isSpongDone = true;
							
							// Shampoo passes below 0.8 after about 20 frames; scrubTime restarts
							// so the follow-up block gets 2 s of color updates.
							if(shampooAlpha < 0.8f)
							{
								scrubTime = 0f;
								
								shampoEnd = true;
								
								spongForShampo = true;
							}
	
						}					
					}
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
			}
			
			#endregion
		}
	
		
		// Runs touched or not; while the sponge still overlaps, the drag block above also steps,
		// so the alphas move 0.02 per frame.
		if(spongForShampo)
		{
			if(hatMochAlpha < 1f || shampooAlpha > 0f)
			{
				if (scrubTime <= 2f) 
				{
					HatSpR.color = new Color(HatSpR.color.r,HatSpR.color.g,HatSpR.color.b,hatMochAlpha);
					mochSpR.color = new Color(mochSpR.color.r,mochSpR.color.g,mochSpR.color.b,hatMochAlpha);
						
					forShampoSpR.color = new Color(forShampoSpR.color.r,forShampoSpR.color.g,forShampoSpR.color.b,shampooAlpha);
				}
								
					hatMochAlpha += 0.01f;
					shampooAlpha -= 0.01f;
					scrubTime += Time.deltaTime;
				
			}
			else
			{
				
				// hatMochAlpha is left full for Shower to fade later, while shampooAlpha is put
				// back to 1 and forShampo is hidden.
				hatMochAlpha = 1f;
				shampooAlpha = 1f;
				
				HatSpR.color = new Color(HatSpR.color.r,HatSpR.color.g,HatSpR.color.b,hatMochAlpha);
				mochSpR.color = new Color(mochSpR.color.r,mochSpR.color.g,mochSpR.color.b,hatMochAlpha);
				
				forShampoSpR.color = new Color(forShampoSpR.color.r,forShampoSpR.color.g,forShampoSpR.color.b,shampooAlpha);
				
				forShampo.SetActive(false);
				
				ShampoAnimEnd.isAnimEnd = false;
				
				scrubTime = 0f;
				
				showHintBathingMain.ShowHint(1);
				
				spongForShampo = false;
				
			}
		}
	}
}
