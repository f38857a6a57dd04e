/*
 * Runs a rubbing task. Each frame a touch moves over this sprite, its alpha drops by Decrement,
 * the "Upperbar" grows by the same amount in x and the "Trail" object follows the finger. When
 * alpha reaches 0, the bar resets, the parent is hidden and mainWorking.isClickAvailble is set.
 * Disabling reports status 1 to unlockScene, plays an achievement sound and re-enables the back
 * button.
 */
using UnityEngine;

public class footWorkling : MonoBehaviour {

	public GameObject _sceneUnlock;
	public GameObject parent;
	public GameObject hand;
	SpriteRenderer myrend;
	Color clr;
	float Decrement = 0.005f;
	void Start () {
		myrend = GetComponent<SpriteRenderer> ();
		clr = myrend.color;
	}
	
	void Update () {
		if (Utility.isTouched ()) { 
		if (this.gameObject.activeInHierarchy && Utility.getTouched_Phase2D(0,null) == TouchPhase.Moved && GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
		{

			{
				hand.SetActive (false);
				// At 0.005 per moved frame, full alpha of 1 needs about 200 such frames before the
				// else branch runs.
				if(clr.a > 0)
				{
					GameObject.Find("Trail").transform.position = Utility.getPositionVector2();

					GameObject.Find("Trail").GetComponent<TrailRenderer>().sortingLayerName = "fg";
					GameObject.Find("Trail").GetComponent<TrailRenderer>().sortingOrder = 3;
					clr = new Color(1,1,1, clr.a - Decrement);
					myrend.color = clr ;
					GameObject.Find("Upperbar").GetComponent<Transform>().localScale =  new Vector2(GameObject.Find("Upperbar").GetComponent<Transform>().localScale.x + Decrement,1);
				}
				else
				{	
					GameObject.Find("Upperbar").GetComponent<Transform>().localScale = new Vector2(0,1);
					parent.SetActive(false);
					mainWorking.isClickAvailble = true;
				}
			
			}
		}
	}
	
	}

	void OnEnable()
	{
		hand.SetActive (true);
		// Only the stored alpha is reset; the sprite's colour updates on the next rub.
		clr.a = 1;
		
	}

	void OnDisable()
	{
		_sceneUnlock.GetComponent<unlockScene> ().UpdateStatus (1);
		if (ProjectManager.MFX != null) 
		{
			ProjectManager.MFX.Play(SoundName.achievement);

		}
				GameObject.Find ("BackButton").GetComponent<tk2dButton> ().enabled = true; 
	}
}
