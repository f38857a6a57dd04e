/*
 * Counts time while the diaper is clean and, after TimeDelay seconds, switches the selected baby
 * into a dirty-diaper crying state. It shows the diaper object, plays crying audio and animation,
 * and sets static flags that other classes can read.
 */
using UnityEngine;

public class diperActivation : MonoBehaviour {
	public GameObject GandaDiper;
	public GameObject chosniListner;
	public static bool IsCrying;
	float timeCount;
	public GameObject[] baby;
	public static bool IsClean = true;
	Animator babyAnim;
	public int TimeDelay = 5;
	
	// Use this for initialization
	void Start () {
	// The baby comes from AppController.babyNumber; without an Animator, babyAnim stays null and
	// the animator calls below are skipped.
	if(baby[AppController.babyNumber].GetComponent<Animator>() != null){
	babyAnim = baby[AppController.babyNumber].GetComponent<Animator>();
	}
	// Static fields survive scene reloads, so the timer restarts from clean, not crying, here.
	IsClean = true;
	IsCrying = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(IsClean)
		{
		timeCount += Time.deltaTime;
		// With TimeDelay 5 at 60 frames per second, about 300 frames pass before this branch runs.
		if(timeCount >= TimeDelay) 
			   {
				 // IsCrying keeps the audio and animator changes to one run until something resets
				 // the flag.
				 if(!IsCrying){
				 mamaBabySoundHandler.playClip(0,true);
				 soundHandLer.stopSound();
				 
					if(babyAnim != null){
					 babyAnim.SetBool("cryToEyeClose",false);
					 babyAnim.SetBool("eyeCloseToNormal",false);
					 babyAnim.SetBool("eyeClose",true);
					 babyAnim.SetBool("eyeCloseToCry",true);
				 }
				  IsCrying = true;
				 }
					 GandaDiper.SetActive(true);
					 baby[AppController.babyNumber].GetComponent<BabyAnimationController>().SendMessage("ChangeExpression",LipAnim.Crying);
					 chosniListner.GetComponent<SpriteRenderer>().sprite = null;
					 timeCount = 0.0f;
					 // Clearing IsClean stops the timer until IsClean becomes true again.
					 IsClean = false;
				 
					 	
		   			}
		}
		// This check runs every frame whatever IsClean is, so hiding the diaper object returns the
		// face to normal.
		if(!GandaDiper.activeInHierarchy){
				baby[AppController.babyNumber].GetComponent<BabyAnimationController>().SendMessage("ChangeExpression",LipAnim.Normal);
			}
			
		}
	
}
