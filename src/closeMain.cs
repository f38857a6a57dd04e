/*
 * Clicking this object's 2D collider closes the panel held in main. It reinitialises sound,
 * re-opens menu clicks through mainWorking.isClickAvailble, and collapses the Upperbar's x scale
 * to zero when the panel's name contains "foot". While this component is enabled, the eatable box
 * collider is off and the eatable and dress-up scrollers are hidden; disabling the component turns
 * the collider back on.
 */
using UnityEngine;

public class closeMain : MonoBehaviour
{
    public GameObject main;
    public GameObject[] mamas;
    public string[] triggringValues;
    public bool isMp3;
    // Use this for initialization
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            Utility.SoundPollInitCall();
                // This re-arms the static flag that mainWorking clears when a locking menu opens,
                // so every menu button responds again.
                mainWorking.isClickAvailble = true;
                if (main.gameObject.name.Contains("foot"))
                {
                    GameObject.Find("Upperbar").GetComponent<Transform>().localScale = new Vector2(0, 1);
                }
                main.SetActive(false);
   
        }
    }

    void CloseMp3()
    {
        main.SetActive(false);
    }

    void OnEnable()
    {
        StopCoroutine("DressUpButton");
        GameObject.Find("eatable").GetComponent<BoxCollider>().enabled = false;
        if (GameObject.Find("EatableScroller") != null)
        {
            GameObject.Find("EatableScroller").SetActive(false);
        }

        if (GameObject.Find("DressUpScroller") != null)
        {
            GameObject.Find("DressUpScroller").SetActive(false);
        }

    }

    void OnDisable()
    {
        GameObject.Find("eatable").GetComponent<BoxCollider>().enabled = true;
    }
}
