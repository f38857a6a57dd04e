/*
 * Blinks the object forever once enabled by toggling its SpriteRenderer, or its UI Image when
 * there is no SpriteRenderer: hidden for 1–2 seconds, shown for 0.4–0.6 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Eye_Blinking : MonoBehaviour {
	
	void OnEnable()
	{
		StartCoroutine(Eye_Blink());
	}
	
	public IEnumerator Eye_Blink()
	{	
		while (true)
		{		
			// Each pass waits first and then flips visibility, so the object reappears after 1–2 s
			// and vanishes again after about half a second.
			if(gameObject.GetComponent<SpriteRenderer>() != null){
				if(!gameObject.GetComponent<SpriteRenderer>().enabled){
					yield return new WaitForSeconds(Random.Range(1f,2f));
					gameObject.GetComponent<SpriteRenderer>().enabled = true;
				}else{
					yield return new WaitForSeconds(Random.Range(0.4f,0.6f));
					gameObject.GetComponent<SpriteRenderer>().enabled = false;
				}
			}else{
				if(!gameObject.GetComponent<Image>().enabled){
					yield return new WaitForSeconds(Random.Range(1f,2f));
					gameObject.GetComponent<Image>().enabled = true;
				}else{
					yield return new WaitForSeconds(Random.Range(0.4f,0.6f));
					gameObject.GetComponent<Image>().enabled = false;
				}
			}
		}
	}
}
