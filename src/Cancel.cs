using UnityEngine;

/// <summary>
/// Sets isCancelTaped when its collider is clicked; other code reads and uses that flag.
/// </summary>
public class Cancel : MonoBehaviour {

    public static bool isCancelTaped = false;

    void OnEnable()
    {

        // Cleared and the sound replayed each time this object is enabled, so a tap from an
        // earlier showing is not kept.
        isCancelTaped = false;
        soundHandLer.playClip(4, false);


    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            isCancelTaped = true;
        }
	
	}
}
