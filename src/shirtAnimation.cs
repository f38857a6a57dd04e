/*
 * Handles the shirt's animation events: startAnim raises its sorting order to 9 so it draws in
 * front, and EndAnim stops the animation, drops the order back to 3, passes the last chosen wool
 * index to ListnerOthers and swaps back to the combined scroller.
 */
using UnityEngine;

public class shirtAnimation : MonoBehaviour {
	public GameObject scrollerAll;
	public GameObject scrollerParent;
	public GameObject ListnerChiledShirt;
	void Start () {
	
	}
	

	void Update () {
	
	}
	void startAnim()
	{
		GetComponent<Renderer> ().sortingOrder = 9;
	}
	void EndAnim()
	{
		gameObject.GetComponent<Animator> ().SetTrigger ("stop");

		GetComponent<Renderer> ().sortingOrder = 3;
		// ListnerOthers loads the finished shirt sprite for this index and reports its unlock
		// step.
		ListnerChiledShirt.GetComponent<ListnerOthers> ().IndexRecieved (listnerWoolBals.IndexNumber);
		scrollerAll.SetActive (true);
		scrollerParent.SetActive (false);
	}
}
