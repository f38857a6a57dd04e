/*
 * Tapping toggles isOn and shows Shap to match, until showHint.Iscomplete. OnEnable starts it off,
 * and bntClick ignores taps while it is on.
 */
using UnityEngine;

public class lightsOff : MonoBehaviour {

    public static bool isOn=true;
    public GameObject Shap;
    public GameObject[] baby;
    private Animator babyAnim;

    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        if (!showHint.Iscomplete)
        {
            if (Utility.isClicked_2D(gameObject.GetComponent<Collider2D>()))
            {
                isOn = !isOn;
                Shap.SetActive(isOn);
                if(isOn)
                {
                }
            }
        }
	}

    void OnEnable() {
        isOn = false;
    }
}
