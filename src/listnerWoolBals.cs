/*
 * Receives a wool colour index, loads the matching shirt and thread sprites, resets the shirt's
 * pixel reveal and raises woolSelected for the knitting controller. The index is kept in
 * IndexNumber for shirtAnimation.
 */
using UnityEngine;

public class listnerWoolBals : MonoBehaviour {
	public string Path;
	public string pathThread;
	public GameObject shirt;
	public static int IndexNumber;
	SpriteRenderer sprendrer;
	SpriteRenderer sprendrerShirt;
	public static bool woolSelected=false;
	void Awake()
	{
		sprendrer = GetComponent<SpriteRenderer> ();

		sprendrerShirt = shirt.GetComponent<SpriteRenderer> ();
	}
	void Update()
	{
	}


	public void IndexRecieved(int index)
	{
	 // Picks are ignored once knitting has begun.
	 if(!knittingWorkingContrller.iskniching)
		{
		woolSelected=true;
		// Resource names are the prefix, the index and ")"; index 2 loads Path + "2)".
		sprendrerShirt.sprite=(Resources.Load(Path+ index.ToString()+ ")",typeof(Sprite))) as Sprite;
		shirt.GetComponent<ShowPixels>().CreateDummySprite();
		
		sprendrer.sprite=(Resources.Load(pathThread+ index.ToString()+ ")",typeof(Sprite))) as Sprite;
		IndexNumber=index;
		}
	}
	
	void OnEnable()
	{
		// Awake has already cached sprendrer before this first OnEnable, so the clear works on
		// first activation too.
		sprendrer.sprite=null;
	}
}
