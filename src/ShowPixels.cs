using UnityEngine;
using System.Collections;

/// <summary>
/// Shows or hides a sprite row by row by copying rows from its original texture into a runtime copy
/// shown on the SpriteRenderer.
/// </summary>
public class ShowPixels : MonoBehaviour {

	private Sprite originalSprite;

	private Texture2D originalSpriteTexture; 

	private Texture2D originalTextureDummy;

	public int constIncrement = 5;

	private Texture2D maskedTexture;

	private Color[] rowPixels;

	public bool WantToEmpty;
	
	private float jump;
	
	private float cursorRow;
	// Use this for initialization
	void Awake () {
	
	}
	
	/// <summary>
	/// Each enable builds a new copy. WantToEmpty starts it fully visible, with the cursor at the
	/// top for PixelbyPixelReverse; otherwise it starts fully transparent for revealing.
	/// </summary>
	void OnEnable()
	{
		if(!WantToEmpty)
		{
			CreateDummySprite();
		}

		else
		{
			CreateDummySpriteWithSprite();
			cursorRow =  maskedTexture.height - 1;
		}

		// jump is rows per step by integer division, e.g. height 256 with constIncrement 5 gives
		// 51. constIncrement must not exceed the height, or jump is 0.
		jump = maskedTexture.height/constIncrement;
	}

	// Create a dummy sprite with alpha value 0
	// So that no effect will be shown in UI (OR IN Game)
	public void CreateDummySprite()
	{
		//Get the current sprite 
		originalSprite= GetComponent<SpriteRenderer>().sprite;
		
		
		//Get the Texture2D out of sprite
		originalSpriteTexture= originalSprite.texture;
		
		//Create same sized Texture2D
		originalTextureDummy=new Texture2D(originalSpriteTexture.width,
		                                   originalSpriteTexture.height,
		                                   TextureFormat.ARGB32, false);
		
		//Get pixel color value from the source sprite
		Color[] pixels = originalSprite.texture.GetPixels(0,0,
		                                                  originalSpriteTexture.width, 
		                                                  originalSpriteTexture.height);
		
		//Iterate through and make the pixels totally transparent
		for(int i=0;i<pixels.Length;i++)
		{
			// Only alpha is cleared. Revealed rows are copied back from the original texture.
			pixels[i].a = 0;
		}
		
		//Set the colors to the newly created texture
		originalTextureDummy.SetPixels(pixels);
		
		//Apply changes
		originalTextureDummy.Apply();        
		
		//Assign the newly created pixel to this sprite
		//This texture is to ensure that no other effects are shown in the game
		GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(originalTextureDummy, 
			              originalSprite.rect, 
			              new Vector2(0.5f, 0.5f),
			              100);
		
		//assign the sprite to current texture 
		maskedTexture = GetComponent<SpriteRenderer>().sprite.texture;
	}
	
	/// <summary>
	/// Same copy as CreateDummySprite but alpha is kept, so the sprite starts visible. GetPixels
	/// needs the source texture to be readable.
	/// </summary>
	public void CreateDummySpriteWithSprite()
	{
		//Get the current sprite 
		originalSprite= GetComponent<SpriteRenderer>().sprite;
		
		
		//Get the Texture2D out of sprite
		originalSpriteTexture= originalSprite.texture;
		
		//Create same sized Texture2D
		originalTextureDummy=new Texture2D(originalSpriteTexture.width,
		                                   originalSpriteTexture.height,
		                                   TextureFormat.ARGB32, false);
		
		//Get pixel color value from the source sprite
		Color[] pixels = originalSprite.texture.GetPixels(0,0,
		                                                  originalSpriteTexture.width, 
		                                                  originalSpriteTexture.height);
		
		//Set the colors to the newly created texture
		originalTextureDummy.SetPixels(pixels);
		
		//Apply changes
		originalTextureDummy.Apply();        
		
		//Assign the newly created pixel to this sprite
		GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create(originalTextureDummy, 
			              originalSprite.rect, 
			              new Vector2(0.5f, 0.5f),
			              100);
		
		//assign the sprite to current texture 
		maskedTexture = GetComponent<SpriteRenderer>().sprite.texture;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void StartFiling()
	{
		StartCoroutine(Pixel());
	}
	
	/// <summary>
	/// Reveals jump rows per frame, starting from texture row 0 at the bottom and working upward.
	/// </summary>
	public IEnumerator Pixel()
	{
		// Local counter, separate from the field cursorRow used by PixelbyPixel and PixelbyPixelReverse.
		float i=0f;
		while( i< maskedTexture.height)
		{
			for(int j= (int)i; j < (i + jump) && j < maskedTexture.height; j++)
			{
				rowPixels = originalSpriteTexture.GetPixels(0, j, maskedTexture.width, 1);
				maskedTexture.SetPixels(0, j, maskedTexture.width, 1, rowPixels);
			}

			maskedTexture.Apply();
			yield return null;
			i=i+jump;
		}

		StopCoroutine(Pixel());
	}

	/// <summary>
	/// Hides jump rows per frame from the top down by writing fully transparent rows.
	/// </summary>
	public IEnumerator PixelrReverse()
	{

		float i=maskedTexture.height - 1;
		while( i >= 0)
		{
			for(int j= (int)i; j > (i-jump) && j >= 0; j--)
			{
				rowPixels = originalSpriteTexture.GetPixels(0, j, maskedTexture.width, 1);
				for(int k = 0; k < rowPixels.Length; k ++ )
				{
					rowPixels[k].a = 0; 
				}

				maskedTexture.SetPixels(0, j, maskedTexture.width, 1, rowPixels);
			}

			maskedTexture.Apply();
			yield return null;
			i= i - jump;
		}

	}

	/// <summary>
	/// One reveal step per call from the field cursorRow upward. Passing the top sets isCompletKniting and
	/// restarts cursorRow at 0.
	/// </summary>
	public void PixelbyPixel()
	{
		if(cursorRow <= maskedTexture.height)
		{
			for(int j = ((int)cursorRow); j < (jump + cursorRow); j++)
			{
				if(j < maskedTexture.height)
				{
					rowPixels = originalSpriteTexture.GetPixels(0, j, maskedTexture.width, 1);
					maskedTexture.SetPixels(0, j, maskedTexture.width, 1, rowPixels);
				}
				else
				{
					knittingWorkingContrller.isCompletKniting = true;
					// The step below brings cursorRow back to 0.
					cursorRow = -jump;
					break;
				}

			}

			maskedTexture.Apply();
			cursorRow=cursorRow+jump;
		}

	
	}

	/// <summary>
	/// One hide step per call from the field cursorRow downward. When cursorRow is 5 or less, the parent glass is
	/// moved back, the juice flags are cleared and the glass is deactivated.
	/// </summary>
	public void PixelbyPixelReverse()
	{
		if( cursorRow > 5)
		{
			for(float j = cursorRow; j > (cursorRow-jump); j--)
			{
				rowPixels = originalSpriteTexture.GetPixels(0, (int)j, maskedTexture.width, 1);
				for(int k = 0; k < rowPixels.Length; k ++ )
				{
					rowPixels[k].a = 0; 
				}
				
				maskedTexture.SetPixels(0, (int)j, maskedTexture.width, 1, rowPixels);
			}
			
			maskedTexture.Apply();
			cursorRow= cursorRow - jump;
		}

		else
		{
			Debug.Log("MAMA DRINK jUCE");
			GameObject glass = transform.parent.gameObject;
			
			glass.transform.position = juceGlassDinking.initialPosition;
			bntOnMachine.juiceMaked = false;
			glass.GetComponent<juceGlassDinking>().detected = false;
			glass.GetComponent<juceGlassDinking>().stopDrinking();
			glass.SetActive(false);
		}
	}
}
