/*
 * Holds the shared dialog state string the food scripts check: "S" after the dialog starts, "St"
 * after it stops. It also picks the requested food: ChangeEatable stores a random index in
 * AppController.MC_EatableNumber and loads sprite path + index + ")", and IdleDilog clears the
 * sprite.
 */
using UnityEngine;

public class loadEatableDialog : MonoBehaviour {


	public int maxEatables;
	public static string CurentState ;

	public string path ;


	void Start () {
	
	}


	void Update () {
	
	}

	public void ChangeEatable()
	{
		// Integer Random.Range excludes the max, so the result is 0 to maxEatables-1.
		AppController.MC_EatableNumber = Random.Range (0, maxEatables);
		// The sprite name ends with the index and a closing parenthesis, the same pattern
		// ListnarEatables uses.
		this.gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (path + AppController.MC_EatableNumber + ")");
	}

	public void IdleDilog()
	{
		this.gameObject.GetComponent<SpriteRenderer> ().sprite = null;
	}
}
