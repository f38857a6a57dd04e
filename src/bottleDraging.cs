/*
 * Drags the water bottle onto a target jug. Touching the bottle shows the target at half alpha and
 * hides the hint hand. While dragging, overlapping the target makes the target opaque, fires
 * "startWater", hides the bottle and its cap, and returns the bottle home. Releasing away from the
 * target hides the target again.
 */
using UnityEngine;

public class bottleDraging : MonoBehaviour {

	public bool detected;
	Vector3 initialPosition;
	Vector2 offset;
	public GameObject OtherObject;
	public GameObject bottleCap;
	public GameObject HintHandJug;

	public bool isColide;
	void Start () {
		initialPosition = this.transform.position;
	}
	
	void Update () {
		if(Utility.isTouched()){


			// Only the Began phase starts a drag, so sliding a finger onto the bottle does
			// nothing.
			if(Utility.getTouched_Phase2D(0,null) == TouchPhase.Began && GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
			{
				offset= new Vector2(this.gameObject.transform.position.x- Utility.getPositionVector2().x,this.gameObject.transform.position.y- Utility.getPositionVector2().y);
								detected = true;
				this.OtherObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
				this.OtherObject.SetActive(true);
				this.HintHandJug.SetActive(false);
			}

		if(detected)
			{
				this.gameObject.transform.position = new Vector3(Utility.getPositionVector2().x+offset.x,Utility.getPositionVector2().y+offset.y,transform.position.z);
				// Contact ends the drag at once, and the bottle's renderer stays off afterwards.
				if(OtherObject.GetComponent<Collider2D>().bounds.Intersects(this.gameObject.GetComponent<Collider2D>().bounds))
				{
					Utility.SoundPollInitCall();
						detected=false;
						OtherObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						OtherObject.GetComponent<Animator>().SetTrigger("startWater");
						
						this.isColide = true;
						this.GetComponent<SpriteRenderer>().enabled = false;
						this.gameObject.transform.position = initialPosition;
						this.bottleCap.SetActive(false);
				}

			}

			// After contact detected is already false, so this runs only on a release during a
			// drag; the isColide branch needs a new drag begun after an earlier contact.
			if(Utility.getTouched_Phase2D(0,null) == TouchPhase.Ended &&detected ) //for Ongeneraltouch up
			{
				if(isColide)
				{

				this.gameObject.transform.position = initialPosition;
				detected=false;
				this.isColide = false;
				
			}else{
				this.gameObject.transform.position = initialPosition;
				OtherObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
				this.OtherObject.SetActive(false);
				detected=false;
			}

			}
		
		}

			

	
	}

}
