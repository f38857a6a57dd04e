using UnityEngine;

/// <summary>
/// Receives item indices from a scroller through SendMessage and swaps this object's sprite to the
/// Resources asset named Path, then the index, then a closing parenthesis. In nipple or toy mode it
/// also updates the unlockScene status and baby state flags before the swap.
/// </summary>
public class ListnerLoadByPath : MonoBehaviour {

    public GameObject SceneUnlock;
    public GameObject[] baby;
	public bool isNipple;
    public bool isToy;

    private float timeSinceToy;
	public string Path;

	// Use this for initialization
	void Start () {

        // Starting above 1.5 lets the first toy pick pass the cooldown check at once.
        timeSinceToy = 2;
	}
	
	// Update is called once per frame
	void Update () {
        
        timeSinceToy += Time.deltaTime;
	}

    public void IndexRecievedSuccess(int  index)
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path + index.ToString() + ")");
    }

	public void IndexRecieved( int index)
	{
		if(isNipple)
		{
			SceneUnlock.GetComponent<unlockScene>().UpdateStatus(0);
            diperActivation.IsCrying = false;
            diperActivation.IsClean = true;
            mamaBabySoundHandler.stopSound();

		}
        else if (isToy)
        {
            

            // Resets the cooldown only when the baby is clean, the animation state is N and more
            // than 1.5 seconds have passed since the last reset.
            if (diperActivation.IsClean && timeSinceToy > 1.5 && babyAnimScript.babyAnimState == "N")
            {

                Debug.Log("start clapp sound");
                timeSinceToy = 0;
            }
            SceneUnlock.GetComponent<unlockScene>().UpdateStatus(1);
        }
		gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path + index.ToString()+")");
        
		
	}
}
