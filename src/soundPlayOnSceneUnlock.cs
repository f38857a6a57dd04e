using UnityEngine;

public class soundPlayOnSceneUnlock : MonoBehaviour {
				public int soundNumber;
				public bool isScene8;
				// Use this for initialization
				void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
		// A click loads build index sceneNo+4, so sceneNo 2 opens index 6.
		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
				{
				// Scene 8 stays closed while Lamp.isSleeping is set.
				if(isScene8 && Lamp.isSleeping)
				{
				}
				else
				{
				//load the level
				Application.LoadLevel(AppController.sceneNo+4);
				}
				}
		}
		void playSound()
		{
				soundHandLer.playClip(soundNumber,false);
		}
}
