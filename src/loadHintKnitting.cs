/*
 * Shows a hint hand after five seconds without touches and hides it again, restarting the count,
 * on any touch or when enabled.
 */
using UnityEngine;

public class loadHintKnitting : MonoBehaviour {
    private float time;
    public GameObject Hand;
	void Start () 
    {
        
	}
	
	void Update () 
    {
        time += Time.deltaTime;
        if (time >= 5f)
        {
            Hand.SetActive(true);
        }
	    if(Utility.isTouched())
        {
            time = 0;
            Hand.SetActive(false);
        }
	}
    void OnEnable()
    {
        time = 0;
        Hand.SetActive(false);
    }
}
