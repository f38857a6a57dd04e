/*
 * At start it spawns one gifts instance at this transform and sets the gift count to 4. Once the
 * count reaches zero and trigring.CakeDone is set, every frame activates _object and plays clip 0.
 */
using UnityEngine;

public class spawner : MonoBehaviour {

    public GameObject _object;
    public GameObject gifts;

    void Start()
    {
        Instantiate(gifts, transform.position, transform.rotation);
        AppController.C_GiftCount = 4;
    }

    void Update()
    {
        if (AppController.C_GiftCount <= 0 && trigring.CakeDone)
        {
            _object.SetActive(transform);
            soundHandLer.playClip(0, false);
        }
    }
}
