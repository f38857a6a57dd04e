using UnityEngine;

/// <summary>
/// Shows the shake item that matches the current hint index.
/// </summary>
public class loadShakeItems : MonoBehaviour {

	public Sprite[] GobjSprites;
	
	SpriteRenderer sprendrer;
	
	// Use this for initialization
	void Awake ()
	{
		sprendrer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()
	{
		// GobjSprites must cover every MC_ShakeHint value.
		sprendrer.sprite = GobjSprites[AppController.MC_ShakeHint];
	}
}
