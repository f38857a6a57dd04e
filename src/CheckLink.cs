/*
 * One second after Start, reads the promotion flags that GetLink stores in PlayerPrefs. Depending
 * on them, it either calls DestroyBanner and activates promotionBanner a further second later, or
 * calls RequestBanner on the AdMob object. It also activates moreGames when the icons flag is
 * exactly YES.
 */
using UnityEngine;

public class CheckLink : MonoBehaviour
{

    public GameObject moreGames;
    public GameObject promotionBanner;

    void Start()
    {
        Invoke("CheckNow", 1);
    }

    void CheckNow()
    {

        if (PlayerPrefs.GetString("CanShowPromotionBanner") == "YES")
        {
            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
            Invoke("ShowPromotionBanner", 1);
        }
        else
        {
            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
        }

        if (PlayerPrefs.GetString("CanshowPromotionIcons") == "YES")
        {
            moreGames.SetActive(true);
        }
    }

    void ShowPromotionBanner()
    {
        promotionBanner.SetActive(true);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
