/*
 * Keeps the baby's animation state in a static string that other scripts read, set to N or O, and
 * plays clips from sounds by fixed index.
 */
using UnityEngine;

public class babyAnimScript : MonoBehaviour {

	/// <summary>
	/// Read by ListnerLoadByPath, which only restarts the toy cooldown in state N.
	/// </summary>
	public static string babyAnimState;
    public AudioClip[] sounds;

    private AudioSource audioSource;

	
	// Use this for initialization
	void Awake () {

        audioSource = gameObject.GetComponent<AudioSource>();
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
    /// gigle, smile and clap use indices 0, 1 and 2, so sounds needs at least three clips; each
    /// plays only while AppController.IsSound is set.
    /// </summary>
    void gigle()
    {
        if (AppController.IsSound)
        {
            audioSource.clip = sounds[0];
            audioSource.Play();
        }
    }

    void smile()
    {
        if (AppController.IsSound)
        {
            audioSource.clip = sounds[1];
            audioSource.Play();
        }
    }

    void clap()
    {
        if (AppController.IsSound)
        {
            audioSource.clip = sounds[2];
            audioSource.Play();
        }
    }

    void stopSound()
    {
        audioSource.Stop();
    }
}
