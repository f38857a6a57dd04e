using UnityEngine;

public class Audio : MonoBehaviour {

		void Awake () {
		
				GameObject audio=GameObject.Find("GamePlayM");
		if(audio)
		{
		// Cleared first so a later SoundInit can start the music again.
		SoundInit.AudioBegin = false;//OFF AWAKE AUDIO SOURCE
			Destroy(audio);//DESTROY
		}
		}

		// Use this for initialization
		void Start () {
		
		}
	
		// Update is called once per frame
		void Update () {
		
		}
}
