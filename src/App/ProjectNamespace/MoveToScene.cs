/*
 * Sets up the level-select buttons from saved PlayerPrefs and handles navigation and a dialog. On
 * Awake it enables buttons from Scene_2 up to the unlocked count, or Scene_2 to Scene_8 when
 * RemoveAds is set, routes each to MoveToSceneFunc and destroys its second child. ShowDialog and
 * HideDialog toggle dialogPreviousLevel and switch the colliders behind it off and on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
namespace App.ProjectNamespace
{
    public class MoveToScene : MonoBehaviour
    {

        public GameObject dialogPreviousLevel;

        void Awake()
        {

            Debug.Log("NumberOfUnlockScenes Are : " + PlayerPrefs.GetInt("NumberOfUnlockScenes"));

            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                // Example: NumberOfUnlockScenes = 3 unlocks Scene_2, Scene_3 and Scene_4; Scene_1
                // is never touched here.
                for (int i = 1; i <= PlayerPrefs.GetInt("NumberOfUnlockScenes"); i++)
                {
                    GameObject.Find("Scene_" + (i + 1)).transform.GetComponent<BoxCollider>().enabled = true;
                    // The button then sends MoveToSceneFunc, which loads the build index it is
                    // given.
                    GameObject.Find("Scene_" + (i + 1)).transform.GetComponent<tk2dButton>().messageName = "MoveToSceneFunc";
                    Debug.Log("Searching Scene Number : " + "Scene_" + (i + 1));


                    if (GameObject.Find("Scene_" + (i + 1)).transform.GetChild(1).transform.gameObject != null)
                    {
                        Destroy(GameObject.Find("Scene_" + (i + 1)).transform.GetChild(1).transform.gameObject);
                    }
                }
            }
            else
            {
                // Any nonzero RemoveAds value unlocks all seven buttons from Scene_2 to Scene_8.
                for (int i = 1; i <= 7; i++)
                {
                    GameObject.Find("Scene_" + (i + 1)).transform.GetComponent<BoxCollider>().enabled = true;
                    GameObject.Find("Scene_" + (i + 1)).transform.GetComponent<tk2dButton>().messageName = "MoveToSceneFunc";


                    if (GameObject.Find("Scene_" + (i + 1)).transform.GetChild(1).transform.gameObject != null)
                    {
                        Destroy(GameObject.Find("Scene_" + (i + 1)).transform.GetChild(1).transform.gameObject);
                    }
                }


            }
        }

        void MoveToSceneFunc(int sceneNumber)
        {
            // Loads by build index.
            Application.LoadLevel(sceneNumber);

        }

		void GoToMainMenu() {
			
				Application.LoadLevel (1);

		}

        void ShowDialog()
        {

            dialogPreviousLevel.SetActive(true);
            EnableButtonsBehindDialog(false);

        }
        void HideDialog()
        {

            dialogPreviousLevel.SetActive(false);
            EnableButtonsBehindDialog(true);

        }

        void EnableButtonsBehindDialog(bool value)
        {

            // Covers all eight scene buttons plus the home and sound buttons, so while the dialog
            // is shown none of them takes clicks.
            for (int i = 1; i <= 8; i++)
            {
                GameObject.Find("Scene_" + i).transform.GetComponent<BoxCollider>().enabled = value;
            }
            
            GameObject.Find("home-button").transform.GetComponent<BoxCollider>().enabled =value;
            GameObject.Find("sound-button").transform.GetComponent<BoxCollider>().enabled = value;

        }
    }
}
