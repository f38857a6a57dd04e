/*
 * Handles the end of the stethoscope animation by hiding this animated sprite, moving it back to
 * its Awake position, reactivating the real stethoscope object and clearing
 * StathoScop.isStathoScopOn.
 */
using UnityEngine;

public class StathoScopAnim : MonoBehaviour 
{
    private Vector3 initialPosition;
    public GameObject stathoScopObj; 
	void Awake () 
    {
        initialPosition = gameObject.transform.position;
	}
	
	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}

    void AtEnimEnd()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.transform.position = initialPosition;
        stathoScopObj.SetActive(true);
        StathoScop.isStathoScopOn = false;
    }
}
