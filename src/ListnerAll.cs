/*
 * Shows only the scroller at the received index, hiding every other scroller in the array and the
 * combined scroller.
 */
using UnityEngine;

public class ListnerAll : MonoBehaviour {
	public GameObject[] scrollers;
	public GameObject scrollerAll;
	void Start () {
	
	}
	

	void Update () {
	
	}

	public void IndexRecieved(int index)
	{
		foreach(GameObject scroller in scrollers)
		{
			scroller.SetActive(false);
		}
		// Index must be within the scrollers array, or this throws after everything has already
		// been hidden.
		scrollers[index].SetActive(true);
		scrollerAll.SetActive (false);
	}
}
