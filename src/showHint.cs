/*
 * Moves a hint hand to the first unfinished task after the player has been idle for timeDelay
 * seconds. The task comes from the unlockScene's IsWorkDone array, skipping indexes in SkipIndex.
 * Any touch hides the hand and restarts the wait.
 */
using UnityEngine;
using System.Collections.Generic;

public class showHint : MonoBehaviour {
		public float timeDelay = 5f;
		public GameObject Hand;
		/// <summary>
		/// Indexed in step with IsWorkDone, so it needs at least as many entries.
		/// </summary>
		public Vector2[] position;
		public List<int> SkipIndex = new List<int>();
		public GameObject unlcScene;
		public static bool isHintShow;
		
		public static bool _showHint = true;
		public static bool Iscomplete;
		
		private unlockScene _unlockScene;
		public static float count;

		// Use this for initialization
		void Start () {
				count = 0;
				_unlockScene = unlcScene.GetComponent<unlockScene>();
				_showHint = true;
				Iscomplete = false;
		}
		
		// Update is called once per frame

		void Update () {
				if(_showHint == true && !Iscomplete)
				{
						count += Time.deltaTime;
						if(count >= timeDelay)
						{
								for(int i=0;i<_unlockScene.IsWorkDone.Length;i++)
								{
								if(!_unlockScene.IsWorkDone[i] && !SkipIndex.Contains(i))
								{
										// This moves this object, not Hand, so Hand is expected to
										// sit under it.
										this.transform.position = position[i];
										Hand.SetActive(true);
										isHintShow = true;
										break;
								}
								}
								// Reset even when every task is done or skipped, so the search
								// reruns every timeDelay seconds.
								count = 0;
						}
				}
				else
				{
						count = 0;
				}
				if(Utility.isTouched())
				{
						Hand.SetActive(false);
						isHintShow = false;
						count = 0;
				}
		}
}
