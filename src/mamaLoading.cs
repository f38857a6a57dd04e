using UnityEngine;



//**********************************************
//Mama prefab loading script
//**********************************************
public class mamaLoading : MonoBehaviour
{
    public GameObject[] mama;
    // Use this for initialization
    void Awake()
    {
        foreach (GameObject o in mama)
        {
            o.SetActive(false);
        }

        // motherNumber is 1-based: a value of 1 shows mama[0]. A value outside 1 to mama.Length
        // throws.
        mama[AppController.motherNumber - 1].SetActive(true);

    }

    // Use this for initialization
    void Start()
    {

    }

    void GoToSelectionScene()
    {
        // Build index 3 is the same scene that unlockScene returns to.
        Application.LoadLevel(3);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
