/*
 * Toggles background music on a 2D click, changing the sprite, the AudioSource playback and
 * AppController.IsMusick together. Awake applies the stored setting before any click.
 */
using UnityEngine;

public class btnMusicClick : MonoBehaviour {

	public Sprite On;
	public Sprite Off;

	private SpriteRenderer sprendrer;

    // Use this for initialization
	void Awake () 
	{

        sprendrer = GetComponent<SpriteRenderer>();
        if (AppController.IsMusick)
        {
            Debug.Log("OnPlay");
            sprendrer.sprite = On;

            GetComponent<AudioSource>().Play();
        }
        else
        {

            Debug.Log("Stop");
            sprendrer.sprite = Off;

            GetComponent<AudioSource>().Stop();
            
        }
    }
	
	void Start () 
	{
		
	}



	// Update is called once per frame
	void Update () 
	{
		
		// Clicks are ignored while a dialogue or the rate-us panel is open.
		if(!AppController.isDialogue  && !EscapeScript.isRatus)
		{

			if(Utility.isClicked_2D(GetComponent<Collider2D>()))
			{
				if(AppController.IsMusick == true)
				{
					sprendrer.sprite = Off;
					GetComponent<AudioSource>().Stop();
					AppController.IsMusick = false;

				}

				else
				{
					sprendrer.sprite = On;
					AppController.IsMusick = true;
					GetComponent<AudioSource>().Play();
				}

				
				// The sound call runs after both toggle directions.
				Utility.SoundPollInitCall();
			}
			
			
			
		}
		
	}
}
