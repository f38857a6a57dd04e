using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's named sounds: looping ones (music) on one AudioSource, and each one-shot effect
/// on an AudioSource of its own, so effects sent together all sound. Registers itself as
/// ProjectManager.MFX when it wakes.
/// </summary>
public class SoundManager : MonoBehaviour
{
	[Header("Please Assign All Sounds Here")]
	public List<SoundItem> soundItem = new List<SoundItem>();

	public AudioSource musicSource { get; private set; }		// Looping sounds
	Dictionary<SoundName, AudioSource> effects = new Dictionary<SoundName, AudioSource>();	// One-shot sounds

	void Awake()
	{
		musicSource = gameObject.AddComponent<AudioSource>();
		ProjectManager.MFX = this;
	}

	/// <summary>
	/// Plays the clip listed under name; a name with no clip plays nothing. Music already playing
	/// the same clip is not restarted. Nothing plays while "FuKSound" is 1, and no one-shot effect
	/// while AppController.IsSound is false.
	/// </summary>
	public void Play(SoundName name, bool loop = false)
	{
		if (PlayerPrefs.GetInt("FuKSound") == 1 || (!loop && !AppController.IsSound))
			return;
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
			if (!effects.ContainsKey(name))
				effects[name] = gameObject.AddComponent<AudioSource>();
			effects[name].clip = clip;
			effects[name].Play();
		}
	}

	public void StopAll()
	{
		musicSource.Stop();
		foreach (AudioSource source in effects.Values)
			source.Stop();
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
