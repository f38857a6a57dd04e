/*
 * Shows only the baby object picked by AppController.babyNumber, hiding all others when the
 * component wakes.
 */
using UnityEngine;

public class baby : MonoBehaviour
{
    public GameObject[] _baby;

    private void Awake()
    {
        foreach (GameObject child in _baby)
        {
            child.SetActive(false);
        }
        // babyNumber must be a valid index into _baby.
        _baby[AppController.babyNumber].SetActive(true); // Наставить какого выбрали
    }

    private void Start()
    {

    }

    private void Update()
    {

    }

    private void GoToSelectionScene()
    {
        Application.LoadLevel(3);
    }
}
