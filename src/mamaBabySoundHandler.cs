using UnityEngine;
using System.Collections.Generic; // Needed when using Lists

public class mamaBabySoundHandler : MonoBehaviour {
		/// <summary>
		/// Static, and rebuilt in every Start, so it holds only the last starting instance's clips.
		/// </summary>
		private static List<AudioClip> _sound = new List<AudioClip>();
		
		private static AudioSource source;
		public AudioClip[] sound;
		// Use this for initialization
		void Start () {
		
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
