/*
 * A tap shows only scrollers[btnNumber] and hides the rest. IsScroller then blocks every button
 * until listner.OnAnimationEnd clears it, and taps are ignored while lightsOff.isOn.
 */
using UnityEngine;

public class bntClick : MonoBehaviour {

    public int btnNumber;
    public GameObject[] scrollers;
    public static bool IsScroller;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (!IsScroller && !lightsOff.isOn)
        {
            if (Utility.isClicked_2D(gameObject.GetComponent<Collider2D>()))
            {
                for (int i = 0; i < scrollers.Length; i++)
                {
                    IsScroller = true;
                    scrollers[i].SetActive(false);
                    if (i == btnNumber)
                    {
                        scrollers[i].SetActive(true);
                    }
                }
            }
        }
        }
}
