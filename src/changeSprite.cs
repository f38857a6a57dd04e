/*
 * Copies this object's sprite onto its parent's sprite renderer and then deactivates itself when
 * changeSpriteOfParent runs; Start must already have found both renderers, and a parent is
 * required.
 */
using UnityEngine;

public class changeSprite : MonoBehaviour {

	SpriteRenderer _spriteParent;
	SpriteRenderer _spriteChiled;
	
	void Start () {
		_spriteChiled = GetComponent<SpriteRenderer> ();
		_spriteParent = transform.parent.gameObject.GetComponent<SpriteRenderer> ();
	}
	

	void Update () {
	
	}
	
	void changeSpriteOfParent()
	{
		_spriteParent.sprite = _spriteChiled.sprite;
		gameObject.SetActive (false);
	}
}
