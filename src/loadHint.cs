/*
 * Sets up a shake hint screen when enabled: it forces MC_ShakeHint to 1, dims three fruit sprites
 * to half alpha and swaps in fruits 3 to 5, picks the matching glass sprite and hint hands, and
 * disables the eatable collider and any scrollers it finds by name. While enabled, Update disables
 * the BackButton every frame, and OnDisable re-enables the button and the eatable collider.
 */
using UnityEngine;

public class loadHint : MonoBehaviour {
	
	public GameObject[] Gobjfruits;
	public Sprite[] fruits;
	SpriteRenderer[] spRendrer = new SpriteRenderer[3];
	
	public GameObject juiceGlassDrinking;
	public Sprite[] spritesGlass;
	
	public GameObject []HintHand;
	
	// Use this for initialization
	void Awake ()
	{
		// Gobjfruits needs at least three entries.
		for( int i= 0; i < spRendrer.Length; i++)
		{
			spRendrer[i] = Gobjfruits[i].GetComponent< SpriteRenderer>();
		}
		
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		GameObject.Find("BackButton").GetComponent<tk2dButton>().enabled = false;
	}
	void OnEnable()
	{
		AppController.MC_ShakeHint = 1;
		Debug.Log("workdone    "+AppController.MC_ShakeHint);
		foreach( SpriteRenderer spr in spRendrer)
		{
			spr.color = new Color(spr.color.r,spr.color.g,spr.color.b,0.5f);
		}
		
		juiceGlassDrinking.GetComponent<SpriteRenderer>().sprite = spritesGlass[AppController.MC_ShakeHint];
		juiceGlassDrinking.GetComponent<ShowPixels>().CreateDummySpriteWithSprite();
		
		// Because MC_ShakeHint is set to 1 above, this branch runs on every enable.
		if(AppController.MC_ShakeHint == 1 || AppController.MC_ShakeHint == 0)
		{
			spRendrer[0].sprite = fruits[3];
			spRendrer[1].sprite = fruits[4];
			spRendrer[2].sprite = fruits[5];
			HintHand[0].SetActive(false);

		}
		HintHand[1].SetActive(true);
		
		StopCoroutine("DressUpButton");
		
		GameObject.Find("eatable").GetComponent<BoxCollider>().enabled = false;
		
		// GameObject.Find returns null for missing or inactive objects, hence the check.
		if(GameObject.Find("EatableScroller") != null)
		{
			GameObject.Find("EatableScroller").SetActive(false);
		}
		
		if(GameObject.Find("DressUpScroller") != null)
		{
			GameObject.Find("DressUpScroller").SetActive(false);
		}
		
	}
	void OnDisable()
	{
		GameObject.Find("BackButton").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("eatable").GetComponent<BoxCollider>().enabled = true;
	}
	
}
