using UnityEngine;

public class babyAnimScript : MonoBehaviour {

	/// <summary>
	/// "N" or "O" as set by NormalState or OtherState; it is null until one runs. Toy taps need
	/// "N".
	/// </summary>
	public static string babyAnimState;
    public AudioClip[] sounds;

    private AudioSource As;

	
	// Use this for initialization
	void Awake () {

        As = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void NormalState()
	{
		babyAnimState = "N";
	}

	void OtherState()
	{
		babyAnimState = "O";
	}

    /// <summary>
    /// sounds must hold at least three clips: gigle uses 0, smile 1 and clap 2. Nothing plays while
    /// IsSound is false.
    /// </summary>
    void gigle()
    {
        if (AppController.IsSound)
        {
            As.clip = sounds[0];
            As.Play();
        }
    }

    void smile()
    {
        if (AppController.IsSound)
        {
            As.clip = sounds[1];
            As.Play();
        }
    }

    void clap()
    {
        if (AppController.IsSound)
        {
            As.clip = sounds[2];
            As.Play();
        }
    }

    void stopSound()
    {
        As.Stop();
    }
}
