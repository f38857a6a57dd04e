using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MoreGamesBanner : MonoBehaviour {

    public ResolutionType ResolutionTypeName;

    float timer = 0;
	/// <summary>
	/// Static, so every instance shares the index; ChangeIcon cycles it 1, 2, 1, 2.
	/// </summary>
	static int currentBanner = 0;
    int ownGameSlot = 0;

    public Image bottomBannerImage;
    public Image dialogBannerImage;

	bool same = false;

    WWW	www;

	float changeIconInterval = 10.0f;

    void Awake() {

    }
     
    void OnEnable()
    {   
		ChangeIcon ();
    }

	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;
		if(timer >= changeIconInterval){
			timer = 0;
			ChangeIcon ();
		}
	}

	void ChangeIcon(){
		if(currentBanner < 2){
			currentBanner ++;
		}else{
			currentBanner = 1;
		}

		switch (ResolutionTypeName) {
		case ResolutionType.Portrait:
			DownloadImage ("PortraitBottomBanner", "ImageUrl", bottomBannerImage);
			DownloadImage ("PortraitDialgueBanner", "ImageUrl", dialogBannerImage);
			break;
		case ResolutionType.LandScape:
			DownloadImage ("LandScapeBanner", "ImageUrl" , bottomBannerImage);
			DownloadImage ("LandScapeBanner", "ImageUrl", dialogBannerImage );
			break;
		}

		// Runs after the images were picked, so an ownGameSlot found here applies from the next
		// rotation.
		FindOwnGameSlot ("Banner", 2,"StoreUrl");
	}

	public void Clicked(){
		Application.OpenURL (PlayerPrefs.GetString("Banner" + currentBanner + "StoreUrl"));	
	}

	void DownloadImage(string prefix, string suffix, Image img){
		
		string tempString;

        // If store link i equals this game's own URL, the other slot is always shown and
        // currentBanner is moved to it, so Clicked opens that slot's link; e.g. ownGameSlot 1
        // always gives slot 2.
        if (ownGameSlot == 1)
        {
            tempString = prefix + 2 + suffix; currentBanner = 2;
        }
        else if (ownGameSlot == 2)
        {
            tempString = prefix + 1 + suffix; currentBanner = 1;
        }
        else
        {
            tempString = prefix + currentBanner + suffix;
        }

         tempString = PlayerPrefs.GetString (tempString);

         StartCoroutine (downloadImg (tempString,img));
	}


	void FindOwnGameSlot(string prefix,int count,string suffix){
		for (int i = 1; i<= count; i++)
		{
            Debug.Log(prefix + i + suffix);
            // If both slots match, slot 2 wins.
            if (PlayerPrefs.GetString(prefix + i + suffix) == GetLink.myRatingUrl)
            {
                ownGameSlot = i;
                Debug.Log("Caught Same");
            }
		}
	}

	IEnumerator downloadImg(string url, Image img) {

        Debug.Log("downloadImg URL is : " + url);
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(url);
        yield return www;
        www.LoadImageIntoTexture(texture);
        www.Dispose();

        Sprite image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

        // The banner shown before this one was made here too, so it is released.
        if (img.overrideSprite != null)
        {
            Destroy(img.overrideSprite.texture);
            Destroy(img.overrideSprite);
        }
        img.overrideSprite = image;
	}
		

}
