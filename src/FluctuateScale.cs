/*
 * While enabled, sets the object's Y scale every 0.3 seconds to a random value between minScale
 * and maxScale, keeping X and Z.
 */
using UnityEngine;
using System.Collections;

public class FluctuateScale : MonoBehaviour {
	
	[Range(0,5)]
	public float randomScale = 1.0f;
	
	public float minScale = 0.2f;
	public float maxScale = 1.0f;
	
	
	void OnEnable()
	{
		StartCoroutine(fluctuateScale());
	}
	
	public IEnumerator fluctuateScale()
	{	
		while (true)
		{	
			// Stores the chosen Y scale in randomScale, so it always shows the latest value.
			randomScale = Random.Range(minScale,maxScale);
			gameObject.transform.localScale = new Vector3 (gameObject.transform.localScale.x,randomScale,gameObject.transform.localScale.z);
			yield return new WaitForSeconds(0.3f);
		}
	}
}
