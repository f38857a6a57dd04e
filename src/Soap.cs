using UnityEngine;

/// <summary>
/// Drag the soap over the baby: lather fades in, dirt fades out, the baby cries and the progress
/// stays in static fields that Shower reads.
/// </summary>
public class Soap : MonoBehaviour {

	private bool detected;

	public static bool isSoapDone = false;
	
	/// <summary>
	/// Lather alpha from 0 to 1. Shower later lowers it back to 0.
	/// </summary>
	public static float value;

	private Vector3 initialPosition;
	
	private Vector2 offset;
	
	private float startTime;
	
	public Sprite spForUse;
	/// <summary>
	/// Dirt alpha. It falls at the same rate as value rises.
	/// </summary>
	private float value1 = 1f;
	public Sprite spForShow;
	
	public GameObject ForSoap;
	public GameObject Dirt;
	private SpriteRenderer objSpr,forSoapSpR,DirtSpR;
	
	public GameObject []baby;
	
	public static bool isCryAnimOn;
	
	Animator babyAnimator;
	
	bool isSoundPlay;
	
	//to check if baby animator is available or not 
	bool CheckBabyAnimAvailable()
	{
		if(babyAnimator != null)
		{
			return true;
		}
		
		return false;
	}
	void OnEnable()
	{
		// Static state is cleared per enable so a new bath starts unwashed.
		isSoapDone = false;
		value = 0f;
		isCryAnimOn = false;
	}
	
	void Awake()
	{
		initialPosition = gameObject.transform.position;
		objSpr = GetComponent<SpriteRenderer>();
		forSoapSpR = ForSoap.GetComponent<SpriteRenderer>();
		DirtSpR = Dirt.GetComponent<SpriteRenderer>();
		
		if(this.baby[AppController.babyNumber].GetComponent<Animator>() != null)
		{
			babyAnimator = this.baby[AppController.babyNumber].GetComponent<Animator>();
		}
		
	}
	void Start()
	{
		if(CheckBabyAnimAvailable())
		{
			babyAnimator.SetTrigger("handwave");
		}
		
	}
	
	void Update () {
		
		if (Utility.isTouched()) 
		{	
		
		#region Touch began
			if (Utility.getTouched_Phase2D(0) == TouchPhase.Began) 
			{
				if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2())) {
					
					offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x,
						gameObject.transform.position.y -Utility.getPositionVector2().y);
					
					detected = true;
					
					objSpr.sprite = spForUse;
				}
			}
		#endregion	
			
			if (detected) 
			{
				#region Touch moved
				gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x,
													Utility.getPositionVector2().y +offset.y,
													transform.position.z);
					
				
				
				if (gameObject.GetComponent<Collider2D>().bounds.Intersects(ForSoap.GetComponent<Collider2D>().bounds)) 
				{
					
					if(!isSoundPlay)
					{
						GetComponent<AudioSource>().Play();
						
						isSoundPlay = true;
					}
					
					if(CheckBabyAnimAvailable())
					{
						babyAnimator.SetBool("eyeCloseToNormal",false);
					
						babyAnimator.SetBool("eyeClose",true);
					}
						// At 0.01 per frame it takes about 100 overlapping frames to reach full
						// lather.
						if(value < 1f)
						{
							if (startTime <= 2f) 
							{
								forSoapSpR.color = new Color(forSoapSpR.color.r,forSoapSpR.color.g,forSoapSpR.color.b,value);
								
								DirtSpR.color = new Color(DirtSpR.color.r,DirtSpR.color.g,DirtSpR.color.b,value1);
							}
							
							value += 0.01f;
							
							value1 -= 0.01f;
							
							startTime += Time.deltaTime;
							
							// Setting this blocks the towel and lets Shower rinse the soap.
							isSoapDone = true;
							mamaBabySoundHandler.playClip(0,true);
							
							if(CheckBabyAnimAvailable())
							{
								babyAnimator.SetBool("eyeCloseToCry",true);
							}
							else
							{
								this.baby[AppController.babyNumber].GetComponent<BabyAnimationController>().SendMessage("ChangeExpression",LipAnim.Crying);
							}
							
							isCryAnimOn = true;
							
							// A float step of 0.01 can go slightly below 0, so it is clamped
							// before the dirt is hidden.
							if(value1 < 0f)
							{								
								value1 = 0f;
								
								DirtSpR.color = new Color(DirtSpR.color.r,DirtSpR.color.g,DirtSpR.color.b,value1);
								
								Dirt.SetActive(false);
							}
						}
						else
						{
							// Full lather: the values are clamped and the rinse hint is shown.
							startTime = 0f;
							
							value = 1f;
							value1 = 0f;
							
							forSoapSpR.color = new Color(forSoapSpR.color.r,forSoapSpR.color.g,forSoapSpR.color.b,value);
							DirtSpR.color = new Color(DirtSpR.color.r,DirtSpR.color.g,DirtSpR.color.b,value1);
						
							if(CheckBabyAnimAvailable())
							{
								babyAnimator.SetBool("eyeClose",false);
								babyAnimator.SetBool("eyeCloseToNormal",false);
							}
							
							Dirt.SetActive(false);
							
							showHintBathingMain.ShowHint(1);
						}
				}
				else
				{
					
					// Moving off the target pauses rather than stops, so the sound picks up where
					// it left off.
					isSoundPlay = false;
					GetComponent<AudioSource>().Pause();
				}
				#endregion
			}
			
		#region Touch End
		if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected) 
			{
				isSoundPlay = false;
				
				GetComponent<AudioSource>().Stop();
				
				detected = false;
				
				// The soap returns to its start after every drag.
				gameObject.transform.position = initialPosition;
				
				objSpr.sprite = spForShow;
				
				if(!isCryAnimOn && CheckBabyAnimAvailable())
				{
					babyAnimator.SetBool("eyeClose",false);
				}
			}
			
			#endregion

		}
	}
}
