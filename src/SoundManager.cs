using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's named sounds: looping ones (music) on one AudioSource, one-shot effects on
/// another. Registers itself as ProjectManager.MFX when it wakes.
/// </summary>
public class SoundManager : MonoBehaviour
{
	[Header("Please Assign All Sounds Here")]
	public List<SoundItem> soundItem = new List<SoundItem>();

	public AudioSource musicSource { get; private set; }		// Looping sounds
	public AudioSource effectsSource { get; private set; }		// One-shot sounds

	void Awake()
	{
		musicSource = gameObject.AddComponent<AudioSource>();
		effectsSource = gameObject.AddComponent<AudioSource>();
		ProjectManager.MFX = this;
	}

	/// <summary>
	/// Plays the clip listed under name; a name with no clip plays nothing. Music already playing
	/// the same clip is not restarted.
	/// </summary>
	public void Play(SoundName name, bool loop = false)
	{
		AudioClip clip = GetClip(name);
		if (clip == null)
		{
			Debug.Log("No clip for sound " + name);
			return;
		}

		if (loop)
		{
			if (musicSource.clip == clip && musicSource.isPlaying)
				return;
			musicSource.clip = clip;
			musicSource.loop = true;
			musicSource.Play();
		}
		else
		{
			effectsSource.clip = clip;
			effectsSource.loop = false;
			effectsSource.Play();
		}
	}

	public void StopAll()
	{
		musicSource.Stop();
		effectsSource.Stop();
	}

	AudioClip GetClip(SoundName name)
	{
		for (int i = 0; i < soundItem.Count; i++)
		{
			if (soundItem[i].soundName == name)
				return soundItem[i].clip;
		}
		return null;
	}
}
