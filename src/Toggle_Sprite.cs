/*
 * Loops forever while enabled, switching to the second sprite and then back to the first, waiting
 * onOffAfterTime seconds before each switch. After returning to the first sprite it plays any
 * attached AudioSource. It uses a UI Image when there is no SpriteRenderer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Toggle_Sprite : MonoBehaviour
{	
	public Sprite[] spritesToToggle;
	
	public bool onOffRandomly;
	
	[Range(0,5)]
	public float onOffAfterTime = 1.0f;
	
	public float minRange = 1.0f;
	public float maxRange = 3.0f;
	
	void OnEnable()
	{
		if(onOffRandomly){
			// The delay is drawn once per enable, so every cycle in that run uses it, e.g. 2.3 s
			// before each switch.
			onOffAfterTime = Random.Range(minRange,maxRange);
		}
		StartCoroutine(Toggle());
	}
	
	public IEnumerator Toggle()
	{	
		while(true)
		{
			yield return new WaitForSeconds(onOffAfterTime);
			if(gameObject.GetComponent<SpriteRenderer>() == null){			
				// spritesToToggle needs at least two entries.
				gameObject.GetComponent<Image>().sprite = spritesToToggle[1];
				yield return new WaitForSeconds(onOffAfterTime);
				gameObject.GetComponent<Image>().sprite = spritesToToggle[0];
				if(gameObject.GetComponent<AudioSource>() != null){
					gameObject.GetComponent<AudioSource>().Play();
				}
			}else{
				gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[1];
				yield return new WaitForSeconds(onOffAfterTime);
				gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[0];
				if(gameObject.GetComponent<AudioSource>() != null){
					gameObject.GetComponent<AudioSource>().Play();
				}
			}
		}
	}	
}
