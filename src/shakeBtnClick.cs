/*
 * Polls two static flags each frame: once IsFruits and isWater are both set it shows the green
 * button and triggers the cap animation, and with fruits but no water it shows the jug hint once
 * per enable; OnEnable clears everything.
 */
using UnityEngine;

public class shakeBtnClick : MonoBehaviour {

	public static bool isWater;
	public static bool IsFruits = false;
	
	
	public GameObject greenbtn;
	public GameObject jugCap;
	public GameObject hintJug;
	
	private bool isShown;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(IsFruits && isWater)
		{
			greenbtn.SetActive(true);
			jugCap.GetComponent<Animator>().SetTrigger("placeCap");
		}
		
		if(IsFruits && !isWater && !isShown)
		{
			isShown = true;
			hintJug.SetActive(true);
		}
	}
	
	void OnEnable()
	{
		isShown = false;
		hintJug.SetActive(false);
		IsFruits =false;
		isWater = false;
		greenbtn.SetActive(false);
	}
}
