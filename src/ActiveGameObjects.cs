/*
 * Switches on game objects assigned in the inspector, either every entry of the array or the one
 * at a given index.
 */
using UnityEngine;

public class ActiveGameObjects : MonoBehaviour
{
    public GameObject[] gameObjects;

    public void ActiveGameObject()
    {
        foreach (GameObject go in gameObjects)
        {
            go.SetActive(true);
        }
    }


    public void AciveOneGameObject(int index = 0)
    {
        gameObjects[index].SetActive(true);
    }
}
