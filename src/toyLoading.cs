/*
 * Shows the gift index published by LoadGifts. Start sets all four AppController slots to -1 and
 * blanks the sprite, so earlier values are discarded. Update watches only the slot matching Gnum
 * and, when it is not -1, loads path + index + ")" from Resources.
 */
using UnityEngine;

public class toyLoading : MonoBehaviour {

    public int Gnum;
    SpriteRenderer spRendrer;
    public string path;

    void Start()
    {
        spRendrer = GetComponent<SpriteRenderer>();
        AppController.C_g1 = -1;
        AppController.C_g2 = -1;
        AppController.C_g3 = -1;
        AppController.C_g4 = -1;
        spRendrer.sprite = null;
    }

    void Update()
    {
        if (Gnum == 1 && AppController.C_g1 != -1)
        {
            spRendrer.sprite = Resources.Load<Sprite>(path + AppController.C_g1.ToString() + ")");
            // Putting the slot back to -1 makes each published index load once rather than on
            // every frame.
            AppController.C_g1 = -1;
        }
        else if (Gnum == 2 && AppController.C_g2 != -1)
        {
            spRendrer.sprite = Resources.Load<Sprite>(path + AppController.C_g2.ToString() + ")");
            AppController.C_g2 = -1;
        }
        else if (Gnum == 3 && AppController.C_g3 != -1)
        {
            spRendrer.sprite = Resources.Load<Sprite>(path + AppController.C_g3.ToString() + ")");
            AppController.C_g3 = -1;
        }
        else if (Gnum == 4 && AppController.C_g4 != -1)
        {
            spRendrer.sprite = Resources.Load<Sprite>(path + AppController.C_g4.ToString() + ")");
            AppController.C_g4 = -1;
        }
    }
}
