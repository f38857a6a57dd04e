using UnityEngine;

/// <summary>
/// Animation-event receiver for the spoon-to-mouth animation used by Spoon.
/// </summary>
public class AnimatedSpoon : MonoBehaviour {
    public static bool isAnimEnd;
    public static bool isSpoonInPosition=false;
    private Vector3 initialPosition;

    void OnEnable() {
        isAnimEnd = false;
        isSpoonInPosition = false;
    }

    void Awake() {
        initialPosition = gameObject.transform.position;
    }
    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    // Runs only while the flag is set; Spoon clears it on its next frame.
	    if(isAnimEnd)
        {
            gameObject.transform.position = initialPosition;
        }
	}

    void spoonInPosition()
    {
        isSpoonInPosition = true;
    }

    /// <summary>
    /// The lamp lock taken when Spoon started the drop is released here; disabling the object ends
    /// its own Update, so the spoon is put back at its start here.
    /// </summary>
    void AnimEnd() {
        Lamp.isSomethingGoingOn = false;
        isAnimEnd = true;
        gameObject.transform.position = initialPosition;
        gameObject.SetActive(false);
    }
}
