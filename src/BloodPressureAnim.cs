/*
 * Handles the start and end of the measurement sequence. At the start and at the end of the count
 * it switches the mother's lip animation. At the end it reports progress 1 to the scene unlocker,
 * hides and resets this sprite, restores the table object, hides the heartbeat and clears
 * BloodPressure.isBloodPressureOn so another drag is accepted.
 */
using UnityEngine;

public class BloodPressureAnim : MonoBehaviour {

    Vector3 initialPosition;
    public GameObject tableBloodPressure, heartBeat, sceneUnlocker;
    void Awake()
    {
        initialPosition = gameObject.transform.position;
    }
    void Start()
    {

	}
	
    void AtStartBP()
    {	        
		ProjectManager.mom.ChangeLipAnim(LipAnim.Crying);

	}
	// Update is called once per frame
	void Update () {

    }
	
	void AtEnimEnd()
	{
        sceneUnlocker.GetComponent<unlockScene>().UpdateStatus(1);
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.transform.position = initialPosition;
        tableBloodPressure.SetActive(true);
        heartBeat.SetActive(false);
		BloodPressure.isBloodPressureOn = false;
	}
	void BPEndCount()
	{
		GameObject.Find("BpCounting").GetComponent<Animator>().SetTrigger ("Exit");

		ProjectManager.mom.ChangeLipAnim(LipAnim.Smile);	

	}
}
