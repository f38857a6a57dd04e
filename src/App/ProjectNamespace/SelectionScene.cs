/*
 * Animates the mother-selection screen and handles leaving it. Start deactivates whatever
 * ProjectManager.activeInScene refers to, then after 2 s starts four coroutines that each send one
 * mother object back and forth along its own named path. LoadLevel records the chosen mother in
 * AppController.motherNumber before loading build index 3, and GoToMainMenu loads build index 1.
 */
using UnityEngine;
using System.Collections;

namespace App.ProjectNamespace
{

    public class SelectionScene : MonoBehaviour
    {

        #region PRIVATE_VARIABLES
        /// <summary>
        /// Shared tween settings; each animation coroutine overwrites them and uses them in the
        /// same frame with no yield between, so the four do not disturb each other.
        /// </summary>
        Vector3 EndPoint;
        float time = 1.0f;
        float delay;
        iTween.LoopType loopType;
        iTween.EaseType EaseType = iTween.EaseType.linear;
        #endregion

        #region UNITY_FUNCTIONS

        void Start()
        {
            // Null when nothing has registered, in which case nothing is deactivated.
            if (ProjectManager.activeInScene != null)
            {
                ProjectManager.activeInScene.ActivateThisObject(false);
            }
            StartCoroutine(Wait());
        }

        #endregion

        #region OTHER_FUNCTIONS

        IEnumerator Wait() {

            // All four animations are started in the same frame after a 2 s pause.
            yield return new WaitForSeconds(2f);
            StartCoroutine(AsianAnimation());
            StartCoroutine(BlackAnimation());
            StartCoroutine(ChineseAnimation());
            StartCoroutine(EnglishAnimation());

        }
        IEnumerator AsianAnimation()
        {
            // A zero wait still resumes on a later frame, so the tween starts at least one frame
            // after Wait starts this coroutine.
            yield return new WaitForSeconds(0.0f);

            EndPoint = new Vector3(0, 0, 3.1f);

            time = 3.5f;
            delay = 0.1f;
            // pingPong runs the path forward and back repeatedly, each leg 3.5 s; the 0.1 s delay
            // offsets this mother from Black and English.
            loopType = iTween.LoopType.pingPong;
            EaseType = iTween.EaseType.linear;

            GameObject AsianMommy = GameObject.Find("1-asian-mom");
            iTween.MoveTo(AsianMommy, iTween.Hash("path", iTweenPath.GetPath("SinPathAsian"), "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));

        }


        IEnumerator BlackAnimation()
        {
            yield return new WaitForSeconds(0.0f);

            EndPoint = new Vector3(0, 0, 3.1f);

            time = 3.5f;
            // Same as AsianAnimation but with no delay, and its own object and path.
            delay = 0.0f;
            loopType = iTween.LoopType.pingPong;
            EaseType = iTween.EaseType.linear;

            GameObject BlackMommy = GameObject.Find("2-black-mom");
            iTween.MoveTo(BlackMommy, iTween.Hash("path", iTweenPath.GetPath("SinPathBlack"), "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
        }


        IEnumerator ChineseAnimation()
        {
            yield return new WaitForSeconds(0.0f);

            EndPoint = new Vector3(0, 0, 1.0f);

            time = 3.5f;
            // Shares the 0.1 s delay with AsianAnimation.
            delay = 0.1f;
            loopType = iTween.LoopType.pingPong;
            EaseType = iTween.EaseType.linear;

            GameObject ChineseMommy = GameObject.Find("3-chinese-mom");
            iTween.MoveTo(ChineseMommy, iTween.Hash("path", iTweenPath.GetPath("SinPathChinese"), "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
        }


        IEnumerator EnglishAnimation()
        {
            yield return new WaitForSeconds(0.0f);

            EndPoint = new Vector3(0, 0, 1.0f);

            time = 3.5f;
            delay = 0.0f;
            loopType = iTween.LoopType.pingPong;
            EaseType = iTween.EaseType.linear;

            GameObject EnglishMommy = GameObject.Find("4-english-mom");
            iTween.MoveTo(EnglishMommy, iTween.Hash("path", iTweenPath.GetPath("SinPathEnglish"), "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
        }

        public void LoadLevel(int mamaNumber)
        {

            Debug.Log ("Mama Number" + mamaNumber);
           
            // Kept in a static field, so the choice outlives this scene's objects when build index
            // 3 loads.
            AppController.motherNumber = mamaNumber;


            Application.LoadLevel(3);

        }

		void GoToMainMenu() {

			
			// Build index 1.
			Application.LoadLevel (1);

		}

        #endregion
    }
}
