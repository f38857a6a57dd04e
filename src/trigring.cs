/*
 * Plays this object's click animation when its collider is clicked while no other interaction is
 * running, then holds the shared AppController lock until StopOtherWorking releases it. The other
 * methods count down gifts, load sprites, play sounds, set the static CakeDone flag or fire a
 * random baby trigger.
 */
using UnityEngine;

public class trigring : MonoBehaviour {
	public GameObject clickedGameObject;
	public static bool CakeDone = false;
	public GameObject[] baby;
	public string[] BabyTrigring;
	Animator babyAnim;
	
	public int soundNumber;
	public bool isCake;
	
	void Start(){
	 
	 CakeDone = false;
	 // Cake instances skip this lookup, so babyAnim stays null on them.
	 if(!isCake){
	   babyAnim = baby[AppController.babyNumber].GetComponent<Animator>();
	   }
	}
	
	void Update () {
		if(AppController.otherWorking == false)
		{

		
		if (Utility.isClicked_2D (clickedGameObject.GetComponent<Collider2D>()))
		{
			Utility.SoundPollInitCall();
		
			GetComponent<Animator>().SetTrigger("click");
			// Every trigring checks this flag, so clicks everywhere are ignored until
			// StopOtherWorking clears it.
			AppController.SetOtherWorking(true);
		}


		}
		
	
	}
	
	public void StopOtherWorking()
	{


		AppController.SetOtherWorking(false);
		if(ProjectManager.MFX != null){
			ProjectManager.MFX.Play(SoundName.achievement);
		}
	}
	
	public void DestroyGiftAndDecrementInGifts()
	{
		AppController.C_GiftCount--;
		Destroy(this.gameObject);
	
	}
	
	public void LoadGifts(){
		GetComponent<LoadGifts>().LoadSprite();
	}
	
	void AchivemntSound(){
	soundHandLer.playClip(soundNumber,false);
	}
	
	void _CakeDone(){
	CakeDone = true;
	}
	
	void PlayBabySound(){
	if(babyAnimScript.babyAnimState == "N")
	{
	// Integer Random.Range excludes its upper bound, so a Length of 3 yields 0, 1 or 2.
	int val = Random.Range(0,BabyTrigring.Length);
	
	babyAnim.SetTrigger(BabyTrigring[val]);
	}
	
	}
}
