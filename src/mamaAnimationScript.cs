/*
 * Animation callbacks that each write a short pose code into the static AnimState, shared by every
 * instance. On enable, it shows either the covered or the naked pet object depending on
 * sceneNumber.
 */
using UnityEngine;

public class mamaAnimationScript : MonoBehaviour {

		public AudioClip[] MamaSounds;
		public static string AnimState;

		public GameObject petCover;
		public GameObject petNaked;
		public int sceneNumber = 4;

		void Start () {
		
		}


	// Update is called once per frame
	void Update () {
	
	}
		void OnEnable()
		{
				// Only scene 5 shows petNaked; any other value, including the default 4, shows
				// petCover.
				if (sceneNumber == 5) {
						petCover.SetActive (false);
						petNaked.SetActive (true);

				} else {
						petCover.SetActive (true);
						petNaked.SetActive (false);
				}
		}

		
		void setAnimNormal()
		{
				// Each setter overwrites the previous code, and nothing here clears it.
				AnimState = "N";
		}
		void setSad()
		{
				AnimState = "S";
		}
		void setDrink()
		{
		Debug.Log ("SetDrink");
				AnimState = "D";
		}
		void SetTumbsUp()
		{
				AnimState = "TU";
		}
		void setRightHandOnBelly()
		{
				AnimState = "RHB";
		}
		void setRightHandWave()
		{
				AnimState = "RHW";
		}
		
		void setEat()
		{
				AnimState = "E";
		}

		void Eyes_Lips ()
		{
				AnimState = "SL";
		}

		void LeftHand1 ()
		{
				AnimState = "LH1";
		}


		void LeftHand2 ()
		{
				AnimState = "LH2";
		}
				void UltraSound()
				{
						AnimState = "UL";
				}


}
