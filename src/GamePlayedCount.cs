/*
 * On start, loads or first-time initialises the play count, purchase flag and scene counter from
 * PlayerPrefs into AppController's static fields, adding one to the stored play count and saving
 * it back on each run.
 */
using UnityEngine;

public class GamePlayedCount : MonoBehaviour {
	
	void Start(){
		if(!PlayerPrefs.HasKey("GamePlayed")){
			PlayerPrefs.SetInt("GamePlayed",1);
			AppController.gamePlayed = 1;
		}else{
			AppController.gamePlayed = PlayerPrefs.GetInt("GamePlayed") + 1;
			PlayerPrefs.SetInt("GamePlayed", AppController.gamePlayed);
		}
		
		if(!PlayerPrefs.HasKey("GamePurchased")){
			PlayerPrefs.SetInt("GamePurchased",0);
			AppController.isPurchased = 0;
		}else{
			AppController.isPurchased = PlayerPrefs.GetInt("GamePurchased");
		}
		
		if(!PlayerPrefs.HasKey("ScenePlayed")){
			PlayerPrefs.SetInt("ScenePlayed",4);
		
				PlayerPrefs.Save();
			AppController.scenePlayedCount = 4;
			AppController.sceneNo = 0;
		}else{
			AppController.scenePlayedCount = PlayerPrefs.GetInt("ScenePlayed");
			// The scene counter starts at 4 and sceneNo is that counter minus 4, so a stored 6
			// gives sceneNo 2.
			AppController.sceneNo = AppController.scenePlayedCount-4;
		}
	}
	void Update () {
	}
}
