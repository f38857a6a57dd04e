/*
 * Rinses off what the soap, sponge and shampoo steps left on the baby while the player holds a
 * touch that began on the shower's collider, showing the particles and playing sound clip 0. Each
 * held frame it fades one of three layers (the lather on ForSoap, the Hat and moch pair, the
 * shampoo solution) by 0.01 of alpha, writing straight into the static alphas and done flags of
 * Soap, Sponge and shampo. When a layer crosses its threshold, the code reports a stage to
 * unlockScene and sets a showerFor flag, and the matching block at the end of Update then finishes
 * the fade by itself, touch or not.
 */
using UnityEngine;

public class Shower : MonoBehaviour {

	private bool detected;
	
	public static bool isShowerDoneForSoap;
	
	public static bool isShowerDoneForSponge;
	
	
	private Vector2 offset;
	
	public GameObject ForSoap;
	
	public GameObject Shampo;
	
	public GameObject shampoSolotion;
	
	public GameObject Hat,moch;
	
	private SpriteRenderer forSoapSpR,HatSpR,mochSpR,shamposolotionSpR;
	
	public GameObject showerPartical;
	
	/// <summary>
	/// Seconds of fading shared by all three layers; sprite colors are only written while it is at
	/// most 3, and it is zeroed when a fade completes or when shampoo crosses its threshold.
	/// </summary>
	private float rinseTime;
	
	public GameObject bodyDrops;
	
	public GameObject[] baby;
	
	public GameObject sceneUnlock;
	
	bool showerForSoap;
	
	bool showerForSpong;
	
	bool showerForShampo;
	
	void Awake()
	{
		showerPartical.SetActive(false);
		forSoapSpR = ForSoap.GetComponent<SpriteRenderer>();
		
		HatSpR = Hat.GetComponent<SpriteRenderer>();
		mochSpR = moch.GetComponent<SpriteRenderer>();
		
		shamposolotionSpR = shampoSolotion.GetComponent<SpriteRenderer>();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (Utility.isTouched()) 
		{
			#region Touch began
			if (Utility.getTouched_Phase2D(0) == TouchPhase.Began) 
			{
				if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2())) 
				{
					detected = true;
					showerPartical.SetActive(true);
					soundHandLer.playClip(0,true);
				}
			}
			#endregion
			
			if (detected) 
			{
				#region Wash soap
				// If soaping set the crying flag, the crying sound stops as soon as rinsing
				// starts.
				if(Soap.isCryAnimOn)
				{
					mamaBabySoundHandler.stopSound();
				}

				// Any rinse shows the drops and zeroes the towel's drying time, so drying with the
				// Towel has to come after the last rinse.
				bodyDrops.SetActive(true);
				Towel.dryingTime = 0f;
				Towel.isThumbAnimCanRun = true;
				
				// Lather fades only after soaping has finished; from alpha 1 it drops below 0.7
				// after about 30 held frames, and the showerForSoap block then carries it on to 0.
				if(Soap.latherAlpha > 0f && !showerForSoap && Soap.isSoapDone)
				{
					if (rinseTime <= 3) 
					{
						forSoapSpR.color = new Color(forSoapSpR.color.r,forSoapSpR.color.g,forSoapSpR.color.b,Soap.latherAlpha);
					}
					
					Soap.latherAlpha -= 0.01f;
					
					rinseTime += Time.deltaTime;
					
					if(Soap.latherAlpha < 0.7f)
					{
						sceneUnlock.GetComponent<unlockScene>().UpdateStatus(0);
						
						Soap.isCryAnimOn = false;
						
						Soap.isSoapDone = false;
						// Setting showerForSoap closes this branch, so stage 0 is reported once
						// per soaping.
						showerForSoap = true;
					}
					
				}
				
				#endregion
				
				#region showerWashHat
				
				if(Sponge.hatMochAlpha > 0f && !showerForSpong && Sponge.isSpongDone)
				{
					if (rinseTime <= 3) 
					{
						HatSpR.color = new Color(HatSpR.color.r,HatSpR.color.g,HatSpR.color.b,Sponge.hatMochAlpha);
						mochSpR.color = new Color(mochSpR.color.r,mochSpR.color.g,mochSpR.color.b,Sponge.hatMochAlpha);
					}
					
					Sponge.hatMochAlpha -= 0.01f;
					
					rinseTime += Time.deltaTime;
					
					if(Sponge.hatMochAlpha < 0.7f)
					{												
						sceneUnlock.GetComponent<unlockScene>().UpdateStatus(1);
						
						// The sponge and shampo done flags are cleared here only when the sponge
						// has already finished the shampoo.
						if(Sponge.shampoEnd)
						{
							Sponge.isSpongDone = false;
							shampo.isShampoDone = false;
							Sponge.shampoEnd = false;
						}
						
						showerForSpong = true;
					}
				}
				#endregion
				
				#region showerWashShampo
				// Unlike the other two, this branch needs no done flag, only that shampoEnd is
				// false; starting from alpha 1, the 0.8 threshold is reached after about 20 held
				// frames.
				if(Sponge.shampooAlpha > 0f && !showerForShampo && !Sponge.shampoEnd)
				{
					if (rinseTime <= 3) 
					{
						shamposolotionSpR.color = new Color(shamposolotionSpR.color.r,shamposolotionSpR.color.g,shamposolotionSpR.color.b,Sponge.shampooAlpha);
					}
					
					Sponge.shampooAlpha -= 0.01f;
					
					rinseTime += Time.deltaTime;
					

					if(Sponge.shampooAlpha < 0.8f)
					{
						sceneUnlock.GetComponent<unlockScene>().UpdateStatus(2);
						
						// Restarting rinseTime at the threshold gives the follow-up fade below a
						// fresh 3 s of color updates.
						rinseTime = 0f;
						
						showerForShampo = true;
						
						shampo.isShampoDone = false;
						Sponge.isSpongDone = false;
					}
				}
				#endregion
				
			}
			
			#region Touch End
			// Releasing stops the particles and sound and shows hint 3, but any fade already past
			// its threshold keeps running below.
			if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected) 
			{
				showHintBathingMain.ShowHint(3);
				
				detected = false;
				
				showerPartical.SetActive(false);
				
				
				soundHandLer.stopSound();
			}

			#endregion
			
		}
		
		#region showerForSoap
		// Runs every frame, touched or not, until latherAlpha reaches 0; it then makes the sprite
		// fully transparent and clears the soap flags.
		if(showerForSoap)
		{


			if(Soap.latherAlpha > 0f)
			{
				if (rinseTime <= 3) {
					forSoapSpR.color = new Color(forSoapSpR.color.r,forSoapSpR.color.g,forSoapSpR.color.b,Soap.latherAlpha);
				}
				
				Soap.latherAlpha -= 0.01f;
				
				rinseTime += Time.deltaTime;
			}
			else
			{
				Soap.latherAlpha = 0f;
				forSoapSpR.color = new Color(forSoapSpR.color.r,forSoapSpR.color.g,forSoapSpR.color.b,Soap.latherAlpha);
				
				rinseTime = 0f;
				
				isShowerDoneForSoap = true;
				
				Soap.isSoapDone = false;
				Soap.isCryAnimOn = false;
				
				showerForSoap = false;
			}
		}
		#endregion
		
		#region showerWashHat
		if(showerForSpong)
		{
			if(Sponge.hatMochAlpha > 0f)
			{
				if (rinseTime <= 3) {
					HatSpR.color = new Color(HatSpR.color.r,HatSpR.color.g,HatSpR.color.b,Sponge.hatMochAlpha);
					mochSpR.color = new Color(mochSpR.color.r,mochSpR.color.g,mochSpR.color.b,Sponge.hatMochAlpha);
				}
				
				Sponge.hatMochAlpha -= 0.01f;
				
				rinseTime += Time.deltaTime;
			}
			else
			{
				Sponge.hatMochAlpha = 0f;
				HatSpR.color = new Color(HatSpR.color.r,HatSpR.color.g,HatSpR.color.b,Sponge.hatMochAlpha);
				mochSpR.color = new Color(mochSpR.color.r,mochSpR.color.g,mochSpR.color.b,Sponge.hatMochAlpha);
				
				rinseTime = 0f;
				
				isShowerDoneForSponge = true;
				
				Sponge.isSpongDone = false;
				
				// HatMoch cycles 0, 1, 2, 3, 4, 0 after each completed hat rinse; Sponge uses it
				// to index HatSp and mochSp, so those arrays need at least five entries.
				if(AppController.HatMoch < 4)
				{
					AppController.HatMoch++;
				}
				else
				{
					AppController.HatMoch = 0;
				}
				
				showerForSpong = false;
				
			}
		}
		#endregion
		
		#region showerForShampo
		if(showerForShampo)
		{
			if(Sponge.shampooAlpha > 0f)
			{
				if (rinseTime <= 3) 
				{
					shamposolotionSpR.color = new Color(shamposolotionSpR.color.r,shamposolotionSpR.color.g,shamposolotionSpR.color.b,Sponge.shampooAlpha);
				}
				
				Sponge.shampooAlpha -= 0.01f;
				
				rinseTime += Time.deltaTime;
			}
			else
			{
				// Unlike the other layers, the shampoo alpha is put back to 1 while the solution
				// object is hidden, and the Shampo collider is re-enabled so shampoo can be
				// applied again.
				Sponge.shampooAlpha = 1f;
				shamposolotionSpR.color = new Color(shamposolotionSpR.color.r,shamposolotionSpR.color.g,shamposolotionSpR.color.b,Sponge.shampooAlpha);
				
				ShampoAnimEnd.isAnimEnd = false;
				
				Shampo.GetComponent<Collider2D>().enabled = true;
				
				rinseTime = 0f;
				
				
				
				shampoSolotion.SetActive(false);
				
				shampo.isShampoDone = false;

				showerForShampo = false;
			}	
			
		}
		#endregion
		
	}
}
