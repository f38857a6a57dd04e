/*
 * Mirrors bntOnMachine.juiceMaked every frame: once juice is made, the glass and its filling are
 * shown and the scene's own glass is hidden, otherwise the reverse.
 */
using UnityEngine;

public class juiceGlassActivation : MonoBehaviour {

	public GameObject glass;
	public GameObject glassFilling;
		public GameObject glassMainScene;
	void Start () {
	
	}
	
	void Update () {
		if (bntOnMachine.juiceMaked) {
			glassFilling.SetActive(true);
			glass.SetActive(true);
			glassMainScene.SetActive(false);
			
		} else {
			glassMainScene.SetActive(true);
			glassFilling.SetActive(false);
			glass.SetActive(false);
		}

	}


}
