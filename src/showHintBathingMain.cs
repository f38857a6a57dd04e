/*
 * The static ShowHint(index) moves this object to positions[index] and shows the hint, and any new
 * touch hides it again. Start copies the fields into statics, so ShowHint needs Start to have run
 * first and an index within positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class showHintBathingMain : MonoBehaviour {

    public Vector2[] positions;
    public GameObject _hint;
    private static GameObject hint;
    private static List<Vector2> hintPositions;
    private static GameObject thisObject;

    // Use this for initialization
    void Start ()
    {
        hintPositions = new List<Vector2>();
        hint = _hint;
        foreach(Vector2 pos in positions)
        {
            hintPositions.Add(pos);
        }

        // The fields are static, so if there are several instances, the last Start to run decides
        // which object and hint are used.
        thisObject = gameObject;
    }
	
	// Update is called once per frame
	void Update () {
	    if(Utility.isTouched())
        {
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                hint.SetActive(false);
            }
        }
	}

    public static void ShowHint(int index)
    {
        Debug.Log("ShowHint Index " + index + "Setting Transform Pos :" + hintPositions[index]);
        thisObject.transform.position = hintPositions[index];
        hint.SetActive(true);
    }

}
