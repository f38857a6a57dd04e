/*
 * Toggles AppController.IsSound on a 2D click and shows the matching On or Off sprite, which Start
 * sets from the current value.
 */
using UnityEngine;

public class btnSoundClick : MonoBehaviour {

	public Sprite On;
	public Sprite Off;

	private SpriteRenderer sprendrer;
	// Use this for initialization
	void Start () 
	{
		sprendrer = GetComponent<SpriteRenderer>();

        if (AppController.IsSound)
        {
            sprendrer.sprite = On;
        }

        else
        {
            sprendrer.sprite = Off;
        }

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!AppController.isDialogue  && !EscapeScript.isRatus)
		{
			if(Utility.isClicked_2D(GetComponent<Collider2D>()))
			{
				if(AppController.IsSound == true)
				{
					// SoundPollInitCall runs only when switching off, while IsSound is still true.
					Utility.SoundPollInitCall();
					sprendrer.sprite = Off;
					AppController.IsSound = false;

				}

				else
				{
					sprendrer.sprite = On;
					AppController.IsSound = true;
				}
			}
			
			
		}
		
	}
}
