/*
 * Receives an item index from a picker and shows the matching sprite, loaded from Resources at
 * Path + index + ")". In dress-up mode it swaps the sprite on "shirt", and through IndexRecieved
 * also the one on "lefthand". Otherwise it stores the index in the static SelectedEatable, which
 * DragEatableListner compares with the dialog's request, and moves this object to the touch point.
 */
using UnityEngine;



public class ListnarEatables : MonoBehaviour {

	public string Path;
	public static	int SelectedEatable;
		public GameObject hand;
	public bool isDressUp;
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// In dress-up mode only the shirt changes here; other modes go on to IndexRecieved.
	/// </summary>
	public void IndexRecievedSuccess(int index) {
		if (isDressUp) {
			Debug.Log ("Inside DressUp IndexRecievedSuccess");
			GameObject.Find ("shirt").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (Path + index.ToString () + ")"); 

		}
		else
			IndexRecieved(index);
	}
	
	public void IndexRecieved(int index)
	{
		Debug.Log ("Inside DressUp IndexRecieved is Locked"+index);
		if (isDressUp) {
			GameObject.Find ("shirt").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (Path + index.ToString () + ")"); 
			GameObject.Find ("lefthand").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Hands/lefthand"+index.ToString()); 
		}
		else
		{
			hand.SetActive(false);
			SelectedEatable = index;

			Vector2 pos = Utility.getPositionVector2 ();
			this.transform.position = new Vector3 (pos.x, pos.y, 0);
			this.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path+index.ToString()+")"); 

		
		}
	}
}
