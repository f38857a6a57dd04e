/*
 * Starts looping background music on an object kept across scene loads. AudioBegin stays true
 * afterwards, so later instances add no second source until something clears it.
 */
using UnityEngine;

public class SoundInit : MonoBehaviour {

		public AudioClip SoundClip;
		[HideInInspector]
		public AudioSource SoundSource;
		public static bool AudioBegin=false;
		void Awake()
		{
				if(AudioBegin==false && AppController.IsMusick)
				{
						DontDestroyOnLoad(this.gameObject);
						SoundSource = this.gameObject.AddComponent<AudioSource>();
						SoundSource.loop = true;
						SoundSource.clip = SoundClip;
						SoundSource.volume = 1.0f;
						SoundSource.Play();
					AudioBegin = true;
				}
		}
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
}
