/*
 * Fills a big preview sprite, this object's own sprite and two small side buttons with images
 * numbered by AppController.sceneNo. The number is appended directly to path or pathSmall, so
 * scene 5 loads path + "5", and its neighbours "4" and "6". Start runs one fixed combination, and
 * the public methods let other code reload individual slots after sceneNo changes.
 */
using UnityEngine;

public class LoadImages : MonoBehaviour 
{
	SpriteRenderer spRendrer;
	public string path;
	public string pathSmall;
	public GameObject btnBig;
	public GameObject btnSLeft;
	public GameObject btnSRight;
	public bool isLeftBig;
	void Start () 
	{
		spRendrer = GetComponent<SpriteRenderer> ();
		// The big button always gets the current scene; this object then shows the neighbour on
		// the side chosen by isLeftBig.
		LoadCurentBig ();
		if(isLeftBig)
		{
			LoadPrevious ();
		}
		else
		{
			LoadNext ();
		}
		// The right small button gets the next scene and the left small button the previous one,
		// matching the default arrangement.
		btnRN ();
		btnLP ();
	}

	void Update () 
	{	
	}

	public void LoadCurentBig()
	{
		btnBig.GetComponent <SpriteRenderer> ().sprite = (Resources.Load (path+ AppController.sceneNo.ToString(), typeof (Sprite))) as Sprite;
	}
	public void LoadCurent()
	{
		spRendrer.sprite = (Resources.Load (path+ AppController.sceneNo.ToString(), typeof (Sprite))) as Sprite;
	}
	public void LoadPrevious()
	{
		// At sceneNo 0 the name ends in "-1"; Resources.Load returns null for a missing asset,
		// which clears the sprite.
		spRendrer.sprite = (Resources.Load (path+ (AppController.sceneNo - 1).ToString(), typeof (Sprite))) as Sprite;
	}
	public void LoadNext()
	{
		spRendrer.sprite = (Resources.Load (path+ (AppController.sceneNo + 1).ToString(), typeof (Sprite))) as Sprite;
	}
	public void btnLP()
	{
		btnSLeft.GetComponent<SpriteRenderer> ().sprite = (Resources.Load (pathSmall + (AppController.sceneNo-1).ToString(), typeof (Sprite))) as Sprite;		
	}
	public void btnRP()
	{
		// Puts the previous scene's small image on the right button.
		btnSRight.GetComponent<SpriteRenderer> ().sprite = (Resources.Load (pathSmall + (AppController.sceneNo-1).ToString(), typeof (Sprite))) as Sprite;		
	}
	public void btnRN()
	{
		btnSRight.GetComponent<SpriteRenderer> ().sprite = (Resources.Load (pathSmall + (AppController.sceneNo+1).ToString(), typeof (Sprite))) as Sprite;		
	}
	public void bntLN()
	{
		// Puts the next scene's small image on the left button.
		btnSLeft.GetComponent<SpriteRenderer> ().sprite = (Resources.Load (pathSmall + (AppController.sceneNo+1).ToString(), typeof (Sprite))) as Sprite;		
	}
}
