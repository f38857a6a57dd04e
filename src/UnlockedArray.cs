using UnityEngine;
using System.Collections;

public class UnlockedArray : MonoBehaviour {

    public int[] eatAbles;

    // Use this for initialization
    void Awake()
    {
        // Appended in Awake order, which lockerId relies on. Each new instance appends another
        // entry.
        ItemsList.Add(eatAbles);
        
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }


    // Update is called once per frame
    void Update()
    {

    }

    public static System.Collections.ArrayList ItemsList = new System.Collections.ArrayList();
}
