using UnityEngine;
using System;

/// <summary>
/// One entry of SoundManager's list: a name and the clip to play for it.
/// </summary>
[Serializable]
public class SoundItem
{
	public SoundName soundName;
	public AudioClip clip;
}
