/*
 * Destroys its own GameObject once AppController.C_GiftCount drops to zero or below.
 */
using UnityEngine;

public class destroyGiftAnim : MonoBehaviour {

    void Start()
    {

    }

    void Update()
    {
        if (AppController.C_GiftCount <= 0)
        {
            Destroy(gameObject);
        }
    }
}
