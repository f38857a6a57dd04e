/*
 * Loads the scene whose build index is AppController.sceneNo plus AddFactor when this 2D collider
 * is clicked; scene 2 with the default 4 loads index 6.
 */
using UnityEngine;
public class LoadLevel : MonoBehaviour 
{
    public int AddFactor = 4;
    void Start()
    {

    }

    void Update()
    {
		if (Utility.isClicked_2D(GetComponent<Collider2D> ())) 
        {
            Application.LoadLevel(AppController.sceneNo + AddFactor);
                
        }
	        
    }
}
