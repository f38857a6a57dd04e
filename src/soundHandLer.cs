using UnityEngine;
using System.Collections.Generic; // Needed when using Lists

public class soundHandLer : MonoBehaviour {
		private static List<AudioClip> _sound;
		
		private static AudioSource source;
		public AudioClip[] sound;

		// Use this for initialization
		void Start () {
				// Rebuilt in every Start, so the static list holds only the last starting
				// instance's clips.
				_sound = new List<AudioClip>();
		source = GetComponent<AudioSource>();
		foreach(AudioClip element in sound)
		{
		_sound.Add(element);
		}
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		public static void playClip(int index, bool isLoop = true)
		{
				if (AppController.IsSound)
				{
						source.clip = _sound[index];
						source.loop = isLoop;
						source.Play();
				}
		}
		
		public static void stopSound()
		{
				source.Stop();
		}
}
