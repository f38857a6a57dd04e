/*
 * Fires the Animator trigger named by startParameterName or stopParameterName on this object, and
 * plays the particle system on the scene object named particlePowder.
 */
using UnityEngine;

public class StartStopAnimation : MonoBehaviour {

    public string startParameterName;
	public string stopParameterName;

	public void StartAnimation() {
        gameObject.GetComponent<Animator>().SetTrigger(startParameterName);
	}

    public void StopAnimation() {
		gameObject.GetComponent<Animator>().SetTrigger(stopParameterName);
    }

	public void PlayPowderParticle(){
		GameObject.Find ("particlePowder").GetComponent<ParticleSystem> ().Play ();
	}
}
