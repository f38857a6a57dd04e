/*
 * Registers itself as ProjectManager.activeInScene; ActivateThisObject(false) hides the object,
 * while true sends CheckNow to the "Check Links" object.
 */
using UnityEngine;
using UnityEngine.UI;
using Particle;

public class ActiveThisInScene : MonoBehaviour
{	
	private void Start()
	{
		ProjectManager.activeInScene = this;
	}
	
	public void ActivateThisObject(bool value)
	{
		if(!value){
			gameObject.SetActive (false);
		}else{
			GameObject.Find("Check Links").GetComponent<CheckLink>().SendMessage("CheckNow");
		}
	}
}
