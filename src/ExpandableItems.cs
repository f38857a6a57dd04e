using UnityEngine;

public class ExpandableItems : MonoBehaviour {

	//Assign Items for item wise selection
	public GameObject[] Items;
	//For baby room SA-15 Scene Related scripting
	public	 bool isBabyRoom = false;
	
	//Start Method
	void Start () {
	}
	
	//Item Chosen to open item wise panel
	private void ItemClicked(int index)
	{
		// Outside the baby room the back button stays off while an item panel is open; GScroller
		// turns it back on.
		if(!isBabyRoom && GameObject.Find("BackButton")!=null)
			GameObject.Find ("BackButton").GetComponent<tk2dButton>().enabled = false;
		// Hiding the children and then every item leaves only the chosen item visible; index must
		// lie within Items.
		SetChildrens(false);
		SetFalseAllItems ();
		Items [index].SetActive (true);
	}
	
	//First set all items to false
	void SetFalseAllItems()
	{
		if(Items.Length > 0)
		{
			foreach(GameObject item in Items)
			{
				item.SetActive (false);
			}
		}
	}
	
	//Set all children value active or not
	public void SetChildrens(bool value){
		if(value)
		{
				// Showing the children again hides every item first, so a panel and its item list
				// are never open together.
				SetFalseAllItems ();
		}

		if (gameObject.transform.GetChildCount ()>0) {
		  for(int i = 0 ; i < gameObject.transform.childCount ; i++){
					gameObject.transform.GetChild(i).transform.gameObject.SetActive(value);
			}	
		}
	}
}
