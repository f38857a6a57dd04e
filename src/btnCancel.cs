/*
 * Quits the application when its collider is clicked, and closes the parent panel when Escape is
 * released while EscapeScript.isRatus is set, clearing that flag both then and on disable.
 */
using UnityEngine;

public class btnCancel : MonoBehaviour
{
    public GameObject parent;
    void Start()
    {

    }

    void Update()
    {

		if (Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			Utility.SoundPollInitCall ();
			Application.Quit ();
		}
		if (Input.GetKeyUp (KeyCode.Escape) && EscapeScript.isRatus) {

			EscapeScript.isRatus  = false;
			parent.SetActive(false);
		}
    }
	void OnDisable()
	{
		EscapeScript.isRatus =false;	
	}

}
