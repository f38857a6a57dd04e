/*
 * At start it picks a random gift index from 0 up to totalGifts minus 1 and loads the sprite at
 * path + index + ")" from Resources onto GiftsAnim. LoadSprite later writes that index into the
 * AppController slot picked by GiftNumber, 1 to 4; any other number writes nothing.
 */
using UnityEngine;

public class LoadGifts : MonoBehaviour {

    public int totalGifts;
    public int GiftNumber;
    public string path;
    public GameObject GiftsAnim;

    int Gnum;
    SpriteRenderer spRendrer;

    void Start()
    {
        spRendrer = GiftsAnim.GetComponent<SpriteRenderer>();
        Gnum = Random.Range(0, totalGifts);
        spRendrer.sprite = Resources.Load<Sprite>(path + Gnum.ToString() + ")");
    }

    void Update()
    {

    }

    public void LoadSprite()
    {
        if (GiftNumber == 1)
            AppController.C_g1 = Gnum;
        else if (GiftNumber == 2)
            AppController.C_g2 = Gnum;
        else if (GiftNumber == 3)
            AppController.C_g3 = Gnum;
        else if (GiftNumber == 4)
            AppController.C_g4 = Gnum;
    }
}
