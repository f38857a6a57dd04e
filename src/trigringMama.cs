/*
 * Lets the player pick a mother once: each clickable mother resets motherNumber to 0 at start, and
 * the first click on any of them, while motherNumber is still 0, draws the clicked one in front,
 * stores its mamaNumber and fires the parent animator trigger named by that number.
 */
using UnityEngine;

public class trigringMama : MonoBehaviour {

	public GameObject parent;
	public GameObject[] moms;
	public int mamaNumber = 1;
	void Start () {
		AppController.motherNumber = 0;
	}
	
	void Update ()
	{
		if(AppController.motherNumber == 0 && Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			foreach(GameObject gm in moms)
			{	
				// All mothers drop to sorting order 1 and only the clicked one is raised to 2.
				gm.GetComponent<Renderer>().sortingOrder = 1;
				if(gm == gameObject)
				{
					gm.GetComponent<Renderer>().sortingOrder = 2;
				}
			}
			AppController.motherNumber = mamaNumber;
			// The trigger name is the number as text, so mother 2 fires "2"; later clicks are
			// ignored because motherNumber is no longer 0.
			parent.GetComponent<Animator>().SetTrigger(AppController.motherNumber.ToString());
			Utility.SoundPollInitCall();
		}
	}
}
