/*
 * Shows a timed screen: after 0.8 seconds it starts a looping ping-pong rotation of the object
 * named "O" toward z 10 over 1.8 seconds, and loads scene sceneNum once counter reaches TimeDelay
 * seconds, 5 by default.
 */
using UnityEngine;

public class changeLevel : MonoBehaviour 
{
	
	public int sceneNum;
	private float counter;
	public float TimeDelay=5f;
	
	void Start ()
	{
		Invoke ("OAnimation", 0.8f);
	}

	private void OAnimation()
	{
		// A missing "O" object is skipped rather than passed to iTween.
		if (GameObject.Find("O") != null) 
		{
			iTween.RotateTo(GameObject.Find("O"),iTween.Hash("x",0,"y",0,"z", 10f, "time", 1.8f, "easetype",iTween.EaseType.linear, "delay", 0,"looptype",iTween.LoopType.pingPong));
		}
	}
	void Update()
	{	
		counter+=Time.deltaTime;
		if (counter >= TimeDelay) 
		{	
			Application.LoadLevel(sceneNum);			
		}	
	}
}
