/*
 * A drag-and-drop bar of soap: a touch that begins on its collider grabs it at the touched offset
 * and swaps in the spForUse sprite, and releasing it snaps it back to where it stood at Awake.
 * While it overlaps ForSoap, each frame raises the static latherAlpha by 0.01 and lowers dirtAlpha
 * by the same amount, sets isSoapDone and isCryAnimOn for Shower to read, and makes the baby cry,
 * through its Animator if it has one and otherwise through BabyAnimationController. OnEnable
 * resets the shared statics.
 */
using UnityEngine;

public class Soap : MonoBehaviour {

	private bool detected;

	public static bool isSoapDone = false;
	
	public static float latherAlpha;

	private Vector3 initialPosition;
	
	private Vector2 offset;
	
	private float latherTime;
	
	public Sprite spForUse;
	/// <summary>
	/// Dirt alpha. It falls at the same rate as latherAlpha rises.
	/// </summary>
	private float dirtAlpha = 1f;
	public Sprite spForShow;
	
	public GameObject ForSoap;
	public GameObject Dirt;
	private SpriteRenderer soapSpR,forSoapSpR,DirtSpR;
	
	public GameObject []baby;
	
	public static bool isCryAnimOn;
	
	/// <summary>
	/// Null when the selected baby has no Animator; each animator call checks this first.
	/// </summary>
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
		isSoapDone = false;
		latherAlpha = 0f;
		isCryAnimOn = false;
	}
	
	void Awake()
	{
		initialPosition = gameObject.transform.position;
		soapSpR = GetComponent<SpriteRenderer>();
		forSoapSpR = ForSoap.GetComponent<SpriteRenderer>();
		DirtSpR = Dirt.GetComponent<SpriteRenderer>();
		
		// AppController.babyNumber must be a valid index into baby.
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
					
					// Keeping the offset holds the grab point under the finger instead of jumping
					// the soap's center to it.
					offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x,
						gameObject.transform.position.y -Utility.getPositionVector2().y);
					
					detected = true;
					
					soapSpR.sprite = spForUse;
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
					
					// The sound starts once per overlap; leaving ForSoap pauses it and clears the
					// flag, so re-entering plays it again.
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
						if(latherAlpha < 1f)
						{
							// From lather 0 it takes about 100 overlapping frames to reach 1;
							// after 2 s of overlap the sprites stop updating until the else branch
							// sets them to 1 and 0.
							if (latherTime <= 2f) 
							{
								forSoapSpR.color = new Color(forSoapSpR.color.r,forSoapSpR.color.g,forSoapSpR.color.b,latherAlpha);
								
								DirtSpR.color = new Color(DirtSpR.color.r,DirtSpR.color.g,DirtSpR.color.b,dirtAlpha);
							}
							
							latherAlpha += 0.01f;
							
							dirtAlpha -= 0.01f;
							
							latherTime += Time.deltaTime;
							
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
							
							// dirtAlpha falls past zero at about the same frame the lather reaches
							// one, and Dirt is then hidden.
							if(dirtAlpha < 0f)
							{								
								dirtAlpha = 0f;
								
								DirtSpR.color = new Color(DirtSpR.color.r,DirtSpR.color.g,DirtSpR.color.b,dirtAlpha);
								
								Dirt.SetActive(false);
							}
						}
						else
						{
							latherTime = 0f;
							
							latherAlpha = 1f;
							dirtAlpha = 0f;
							
							forSoapSpR.color = new Color(forSoapSpR.color.r,forSoapSpR.color.g,forSoapSpR.color.b,latherAlpha);
							DirtSpR.color = new Color(DirtSpR.color.r,DirtSpR.color.g,DirtSpR.color.b,dirtAlpha);
						
							if(CheckBabyAnimAvailable())
							{
								babyAnimator.SetBool("eyeClose",false);
								babyAnimator.SetBool("eyeCloseToNormal",false);
							}
							
							Dirt.SetActive(false);
							
							// Hint 1 is requested on every overlapping frame once the lather is
							// full.
							showHintBathingMain.ShowHint(1);
						}
				}
				else
				{
					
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
				
				gameObject.transform.position = initialPosition;
				
				soapSpR.sprite = spForShow;
				
				// The eyes reopen on release only if crying never started.
				if(!isCryAnimOn && CheckBabyAnimAvailable())
				{
					babyAnimator.SetBool("eyeClose",false);
				}
			}
			
			#endregion

		}
	}
}
