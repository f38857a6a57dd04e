using UnityEngine;

public class GScroller : MonoBehaviour {

	public string Path;
	
	// Use this for initialization
	void Start () {
	}
	
	//Element Clicked On Scroller
	private void ElementClicked(int index)
	{
		// The path is Path + index + ")", so with Path "Shirts/shirt (" index 3 loads
		// "Shirts/shirt (3)".
		GameObject.Find ("shirt").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> (Path + index.ToString () + ")");
		// The hand sprite uses the same index without brackets, e.g. "Hands/lefthand3".
		GameObject.Find ("lefthand").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hands/lefthand"+index.ToString());
		if(GameObject.Find("BackButton")!=null)
			GameObject.Find ("BackButton").GetComponent<tk2dButton>().enabled = true;
	}

	//Element Clicked On Dress Up Scroller For Shirt
	private void K_ElementShirt(int index)
	{
		GameObject.Find ("Shirt").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> (Path + index.ToString () + ")");
		MessageToExpItems ();
		// Unlock slots here are 0 shirt, 1 pant, 2 hat; these calls need a "sceneUnlock" object,
		// unlike the guarded ones below.
		GameObject.Find("sceneUnlock").GetComponent<unlockScene>().UpdateStatus(0);
	}

	//Element Clicked On Dress Up Scroller For Pant
	private void K_ElementPant(int index)
	{
		GameObject.Find ("Pant").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> (Path + index.ToString () + ")");
		MessageToExpItems ();
		 GameObject.Find("sceneUnlock").GetComponent<unlockScene>().UpdateStatus(1);
	}

	//Element Clicked On Dress Up Scroller For Hat
	private void K_ElementHat(int index)
	{
		GameObject.Find ("Hat").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> (Path + index.ToString () + ")");
		MessageToExpItems ();
		GameObject.Find("sceneUnlock").GetComponent<unlockScene>().UpdateStatus(2);
	}

	//Element Chosen Of Expandable Item For Showing ReSpective Item Wise Scroller
	private void MessageToExpItems ()
	{
		// SetChildrens(true) closes the item panels and shows the category children again, then
		// the back button is re-enabled.
		GameObject.Find ("Expandable Items").GetComponent<ExpandableItems> ().SendMessage ("SetChildrens", true);
		if(GameObject.Find("BackButton")!=null)
			GameObject.Find ("BackButton").GetComponent<tk2dButton>().enabled = true;
	}

	//Element Clicked On Babe Scroller For Nople
	private void C_ElementNipple(int index)
	{
		GameObject.Find ("DisplayNipple").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> (Path + index.ToString () + ")");
		// In this scene slot 1 is the nipple and slot 0 the toys.
		if(GameObject.Find("sceneUnlock")!=null)
			GameObject.Find("sceneUnlock").GetComponent<unlockScene>().UpdateStatus(1);
		MessageToExpItems ();
	}

	//Element Clicked On Babe Scroller For Toys
	private void C_ElementToys(int index)
	{
		if(GameObject.Find("sceneUnlock")!=null)
			GameObject.Find("sceneUnlock").GetComponent<unlockScene>().UpdateStatus(0);
		GameObject.Find ("DisplayToys").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> (Path + index.ToString () + ")");
		// The toy sound plays only when DisplayToys has an AudioSource.
		if(GameObject.Find("DisplayToys").GetComponent<AudioSource>() != null){
			GameObject.Find("DisplayToys").GetComponent<AudioSource>().Play();
		}
		MessageToExpItems ();
	}
}
