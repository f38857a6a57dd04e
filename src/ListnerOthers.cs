/*
 * Applies a picked item: it blanks the listed other sprites, loads the picked sprite onto the
 * child, reports an unlock step and swaps back from the single scroller to the combined one.
 */
using UnityEngine;

public class ListnerOthers : MonoBehaviour {
	public int indexToUnlock;
	public GameObject SceneUnlock;
	public string Path;
	public GameObject ScrollerAll;
	public GameObject scroller;
	public GameObject[] otherToRemove;
	public GameObject child;
	void Start () {
	
	}
	

	void Update () {
	
	}

	public void IndexRecieved(int index)
	{
		foreach(GameObject other in otherToRemove)
		{
			other.GetComponent<SpriteRenderer>().sprite=null;
		}
		// The resource name is Path, then the index, then a closing parenthesis; index 3 gives
		// Path + "3)". A missing resource gives a null sprite.
		child.GetComponent<SpriteRenderer> ().sprite = (Resources.Load (Path + index.ToString () + ")",typeof (Sprite))) as Sprite;
		child.SetActive (true);
      
		// The reported step is the configured indexToUnlock, not the received index.
		SceneUnlock.GetComponent<unlockScene> ().UpdateStatus (indexToUnlock);	
		ScrollerAll.SetActive (true);
		scroller.SetActive (false);
		
	}
	
}
