/*
 * Lets each fruit sprite be dragged into a jug. Every instance has a fruitNumber; on enable it
 * shows fruitsSprite[fruitNumber] and resets the shared static fruitAnimIndex and all fruitAnim
 * slots. Dropping an accepted fruit onto the jug plays the next free fruitAnim slot with that
 * fruit's sprite, lights the matching hint and blanks this sprite. After three fruits have landed,
 * shakeBtnClick.IsFruits is set and the counter restarts. Which fruits are accepted depends on
 * AppController.MC_ShakeHint.
 */
using UnityEngine;




public class dragFruitInJug : MonoBehaviour {

	public bool detected;
	Vector3 initialPosition;
	Vector2 offset;
	public GameObject OtherObject;
	public int fruitNumber;
	/// <summary>
	/// Static, so all fruit instances share one slot counter that picks which fruitAnim object
	/// plays the next drop.
	/// </summary>
	public static int fruitAnimIndex;
	public GameObject[] fruitAnim;
	public Sprite[] fruitsSprite;
	SpriteRenderer othersp;
	public GameObject[] hintFruits;

	/// <summary>
	/// Set once this fruit has gone in, so it cannot fill another slot until the object is enabled
	/// again.
	/// </summary>
	public bool isDone;

	public GameObject handAnim;
	void Start () 
	{
		initialPosition = this.gameObject.transform.position;
	}
	
	void OnDisable()
	{
		handAnim.SetActive (false);
	}

	void OnEnable()
	{
		isDone = false;
		this.gameObject.GetComponent<SpriteRenderer> ().sprite = fruitsSprite [fruitNumber];
		// Every instance's OnEnable resets the shared counter, and hiding all slots empties the
		// jug.
		fruitAnimIndex = 0;
		foreach (GameObject fruit in fruitAnim) {
			fruit.SetActive (false);
				}
	}
	void Update () {




		if(Utility.isTouched()){
			if(Utility.getTouched_Phase2D(0,null) == TouchPhase.Began && GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
			{
				offset= new Vector2(this.gameObject.transform.position.x- Utility.getPositionVector2().x,this.gameObject.transform.position.y- Utility.getPositionVector2().y);
				detected = true;
				// Raising sortingOrder to 10 draws the dragged fruit above the other sprites.
				transform.GetComponent<Renderer>().sortingOrder= 10;
			}

			if(detected)
			{
				this.gameObject.transform.position = new Vector3(Utility.getPositionVector2().x+offset.x,Utility.getPositionVector2().y+offset.y,transform.position.z);
				// After isDone the fruit can still be dragged, but the jug no longer reacts to it.
				if(!isDone)
				{

					if(OtherObject.GetComponent<Collider2D>().bounds.Intersects(this.gameObject.GetComponent<Collider2D>().bounds))
					{
						this.handAnim.SetActive(false);
						// With MC_ShakeHint at 0, only fruit numbers 0 to 2 are accepted;
						// otherwise only 3 to 5. Any other number can be dragged but never counts.
						if(AppController.MC_ShakeHint == 0)
						{
						if( fruitNumber== 0)
						{
							fruitAnim[fruitAnimIndex].GetComponent<SpriteRenderer>().sprite = fruitsSprite[0];
							fruitAnim[fruitAnimIndex].SetActive(true);
							fruitAnim[fruitAnimIndex].GetComponent<Animator>().SetTrigger("start");
							hintFruits[0].GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
							this.gameObject.GetComponent<SpriteRenderer> ().sprite = null;
							// The counter grows by one per accepted fruit; e.g. after two drops
							// the third fruit plays in fruitAnim[2].
							fruitAnimIndex++;
							isDone = true;
						}
						else if( fruitNumber == 1)
						{
							fruitAnim [fruitAnimIndex].GetComponent<SpriteRenderer> ().sprite = fruitsSprite [1];
							fruitAnim [fruitAnimIndex].SetActive (true);
							fruitAnim [fruitAnimIndex].GetComponent<Animator> ().SetTrigger ("start");
							hintFruits[1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
							this.gameObject.GetComponent<SpriteRenderer> ().sprite = null;
							fruitAnimIndex++;
							isDone = true;
						}
						else if( fruitNumber== 2)
						{
							fruitAnim [fruitAnimIndex].GetComponent<SpriteRenderer> ().sprite = fruitsSprite [2];
							fruitAnim [fruitAnimIndex].SetActive (true);
							fruitAnim [fruitAnimIndex].GetComponent<Animator> ().SetTrigger ("start");
							hintFruits[2].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
							this.gameObject.GetComponent<SpriteRenderer> ().sprite = null;
							fruitAnimIndex++;
							isDone = true;
						}
					}
						else
						{

						// Fruits 3, 4 and 5 reuse hints 0, 1 and 2, so hintFruits needs three
						// entries in either set.
						if( fruitNumber == 3)
						{
							fruitAnim [fruitAnimIndex].GetComponent<SpriteRenderer> ().sprite = fruitsSprite [3];
							fruitAnim [fruitAnimIndex].SetActive (true);
							fruitAnim [fruitAnimIndex].GetComponent<Animator> ().SetTrigger ("start");
							hintFruits [0].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
							this.gameObject.GetComponent<SpriteRenderer> ().sprite = null;
							fruitAnimIndex++;
							isDone = true;
						}
						else if( fruitNumber == 4)
						{
							fruitAnim [fruitAnimIndex].GetComponent<SpriteRenderer> ().sprite = fruitsSprite [4];
							fruitAnim [fruitAnimIndex].SetActive (true);
							fruitAnim [fruitAnimIndex].GetComponent<Animator> ().SetTrigger ("start");
							hintFruits [1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
							this.gameObject.GetComponent<SpriteRenderer> ().sprite = null;
							fruitAnimIndex++;
							isDone = true;
						}
						else if( fruitNumber == 5)
						{
							fruitAnim [fruitAnimIndex].GetComponent<SpriteRenderer> ().sprite = fruitsSprite [5];
							fruitAnim [fruitAnimIndex].SetActive (true);
							fruitAnim [fruitAnimIndex].GetComponent<Animator> ().SetTrigger ("start");
							hintFruits [2].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
							this.gameObject.GetComponent<SpriteRenderer> ().sprite = null;
							fruitAnimIndex++;
							isDone = true;
						}

					
					
						}
					}


				}
				
			}

			if(Utility.getTouched_Phase2D(0,null) == TouchPhase.Ended &&detected) //for Ongeneraltouch up
			{
				transform.GetComponent<Renderer>().sortingOrder = 10;
				detected=false;
				// The fruit snaps back home on release even after it went in, and its sprite stays
				// null.
				this.gameObject.transform.position = initialPosition;			 
			}
			// Every instance runs this check while a touch is down; the first to see three resets
			// the counter to 0 and marks the fruit step done for the shake.
			if(fruitAnimIndex  >= 3)
			{
				fruitAnimIndex = 0;
				shakeBtnClick.IsFruits = true;
			}
		}
	}

	
}
