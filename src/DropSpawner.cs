/*
 * Toggles this object's particle emission on and off on a repeating timer.
 */
using UnityEngine;

public class DropSpawner : MonoBehaviour {

	public bool isDropeOn;
	public float firstTime;
	public float lastTime;

	// Use this for initialization
	void Start () {

		// First toggle after firstTime seconds, then every lastTime seconds; Unity also calls
		// OnEnable itself whenever the component is enabled.
		InvokeRepeating ("OnEnable", firstTime, lastTime);
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnEnable ()
	{
		// The flag tracks emission, so each call inverts it.
		if (isDropeOn) {
			gameObject.GetComponent<ParticleSystem> ().enableEmission= false;
			isDropeOn = false;
		}

		else if (!isDropeOn) {
			gameObject.GetComponent<ParticleSystem> ().enableEmission= true;
			isDropeOn = true;
		}
	}
}
