/*
 * Drives the mother character's idle animation. Start registers the component in
 * ProjectManager.mom, caches the hand objects and, unless knitting, starts an endless loop that
 * alternates mouth-open expressions with right-hand and left-hand tweens. ChangeExpression swaps
 * the lip sprite from lips, plays a matching sound, then after a wait restores the Normal sprite
 * and plays a breath sound; the helper methods start it with fixed timings. The hand coroutines
 * share the tween settings fields, and the isMainMenu and isCheckUp flags decide whether the hands
 * tween, fire an Animator trigger or stay still.
 */
using System.Collections;
using UnityEngine;

namespace App.ProjectNamespace
{
    public class MomyAnimationController : MonoBehaviour
    {
        #region PUBLIC_VARIABLES

        public GameObject lipExpression;
        /// <summary>
        /// Indexed by the integer value of a LipAnim, so it needs a sprite at the index of every
        /// value passed in, including Normal.
        /// </summary>
        public Sprite[] lips;

        #endregion

        #region PRIVATE_VARIABLES

        private GameObject LeyeBall;
        private GameObject ReyeBall;
        private GameObject Lhand;
        private GameObject Rhand;
        private Vector3 endAngles;
        private float time = 1.0f;
        private float delay;
        private iTween.LoopType loopType;
        private iTween.EaseType EaseType = iTween.EaseType.linear;

        private float EyeBall1Limit;
        private float EyeBall2limit;
        /// <summary>
        /// Seconds between each expression-and-hand step in MoveHandAfterTime; one full
        /// right-then-left cycle takes twice this, 8 s.
        /// </summary>
        private float moveHandAfterTime = 4.0f;

        public bool isMainMenu;
        public bool isKnitting;

        public bool isCheckUp;

        #endregion

        #region UNITY_FUNCTIONS

        private void Start()
        {
            // Set before anything else so other code can reach this controller through
            // ProjectManager.mom.
            ProjectManager.mom = this;


            // Only in the scene at build index 5 is the shirt sprite hidden; the first Find keeps
            // a missing shirt object from causing an error.
            if (Application.loadedLevel==5&&   GameObject.Find("shirt") != null)
            {
               GameObject.Find("shirt").GetComponent<SpriteRenderer>().enabled =false;
            }

            SetObjectReferences();

            // Knitting mode gets no idle loop, but expressions still play when called directly.
            if (!isKnitting)
            {
                StartCoroutine(MoveHandAfterTime());
            }
        }

        #endregion

        #region OTHER_FUNCTIONS

        public IEnumerator MoveHandAfterTime() {

            // Never exits on its own; it runs until the coroutine is stopped or this object is
            // disabled or destroyed. The hand coroutines are started, not awaited, so each hand's
            // tween runs while the next wait counts down.
            while(true) {

            StartCoroutine(ChangeExpression(LipAnim.MouthOpen,1f));

                yield return new WaitForSeconds(moveHandAfterTime);
                StartCoroutine(Right_HandMovement());

                StartCoroutine(ChangeExpression(LipAnim.MouthOpen,1f));

                yield return new WaitForSeconds(moveHandAfterTime);
                StartCoroutine(Left_HandMovement());
            

            }
            
        }

        private void SetObjectReferences()
        {
            LeyeBall = GameObject.Find("left eye");
            ReyeBall = GameObject.Find("ri8 eye");
            Lhand = GameObject.Find("lefthand");
            Rhand = GameObject.Find("righthand");
        }

     

        public IEnumerator Left_HandMovement()
        {
            yield return new WaitForSeconds(0.0f);

            if (isMainMenu == false)
            {

                if (isCheckUp == false)
                {
                    // Tilts the left hand to z = -10 over time (1 s), waits that long, then
                    // rotates back to the angles read just before the first tween.
                    endAngles = new Vector3(0, 0, -10.0f);

                    time = 1.0f;
                    delay = 0.0f;
                    loopType = iTween.LoopType.none;
                    EaseType = iTween.EaseType.linear;
                    Vector3 startAngles = Lhand.transform.eulerAngles;
                    iTween.RotateTo(Lhand, iTween.Hash("x", endAngles.x, "y", endAngles.y, "z", endAngles.z, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
                    yield return new WaitForSeconds(time);
                    iTween.RotateTo(Lhand, iTween.Hash("x", startAngles.x, "y", startAngles.y, "z", startAngles.z, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
                }
            }
        }
        public IEnumerator Right_HandMovement()
        {
            yield return new WaitForSeconds(0.0f);
            // With isCheckUp set outside the main menu, neither branch runs and the hand stays
            // still.
            if (isMainMenu == false)
            {
                if (isCheckUp == false)
                {
                    Debug.Log("Inside If");
                    // Rotates to z = 3.1 while following righthandPath for 3 s, then returns along
                    // the reversed path while turning to z = 50. Because the 4 s spacing in
                    // MoveHandAfterTime is longer than this 3 s wait, the return tweens are issued
                    // before Left_HandMovement overwrites the shared time and angle fields.
                    endAngles = new Vector3(0, 0, 3.1f);

                    time = 3.0f;
                    delay = 0.0f;
                    loopType = iTween.LoopType.none;
                    EaseType = iTween.EaseType.linear;
                    iTween.RotateTo(Rhand, iTween.Hash("x", endAngles.x, "y", endAngles.y, "z", endAngles.z, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));

                    iTween.MoveTo(Rhand, iTween.Hash("path", iTweenPath.GetPath("righthandPath"), "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
                    yield return new WaitForSeconds(time);
                    iTween.MoveTo(Rhand, iTween.Hash("path", iTweenPath.GetPathReversed("righthandPath"), "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
                    iTween.RotateTo(Rhand, iTween.Hash("x", endAngles.x, "y", endAngles.y, "z", 50, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
                }
            }
            else
            {
                // In the main menu the hand is animated by its Animator trigger after half a
                // second, not by tweens.
                yield return new WaitForSeconds(0.5f);
                Rhand.GetComponent<Animator>().SetTrigger("AnimateRightHand");
            }
        }

        //call change expression for opening mouth when eating
        public void ChangeExpressionHelper() {
            Debug.Log(" ChangeExpressionHelper");
            StartCoroutine(ChangeExpression(LipAnim.Eating, 1.3f));
        }


        //Change Facial Animation
        public IEnumerator ChangeExpression(LipAnim lipAnim, float animtime = 1.3f)
        {
            if (isMainMenu) {

                // Main-menu expressions also ask the SoundPlayer object to play a voice line, on
                // top of the sound chosen below.
                GameObject.Find("SoundPlayer").SendMessage("PlayMamaVOs");

            }


            // Values other than MouthOpen, Smile, Crying and Eating play no sound here but still
            // swap the sprite.
            if (lipAnim == LipAnim.MouthOpen || lipAnim == LipAnim.Smile)
            {
                if (ProjectManager.MFX != null)
                    ProjectManager.MFX.Play(SoundName.babySmile);
                
            }
            else
                if (lipAnim == LipAnim.Crying)
                {
                    if (ProjectManager.MFX != null)
                        ProjectManager.MFX.Play(SoundName.babyCry);
                }
                else
                if (lipAnim == LipAnim.Eating)
                {
                    if (ProjectManager.MFX != null)
                        ProjectManager.MFX.Play(SoundName.eating);
                }

            // Example: ChangeExpression(LipAnim.Eating, 1.3f) shows lips[(int)LipAnim.Eating] for
            // 1.3 s, then the Normal sprite.
            lipExpression.GetComponent<SpriteRenderer>().sprite = lips[(int)lipAnim];
          
            
                yield return new WaitForSeconds(animtime);
         
             
            // When calls overlap, whichever finishes first restores the Normal sprite even if
            // another is still waiting.
            lipExpression.GetComponent<SpriteRenderer>().sprite = lips[(int)LipAnim.Normal];

            if (ProjectManager.MFX != null)
                ProjectManager.MFX.Play(SoundName.breath);

        }

        public void MommyChangeExpression(LipAnim lipAnim) {

            Debug.Log(" ChangeExpressionHelper");

            StartCoroutine(ChangeExpression(lipAnim, 1.3f));
        }

        public IEnumerator ChangeEyeBallPosition()
        {
            StartCoroutine(ChangeExpression(LipAnim.MouthOpen, 1.3f));

            // Shifts eye-ball-2 left and eye-ball-1 right by 0.2 units each for 0.1 s, then undoes
            // the same offsets. Assigning a Vector2 to position sets z to 0.
            Transform eyeBall2 = GameObject.Find("eye-ball-2").GetComponent<Transform>();
            eyeBall2.position = new Vector2(eyeBall2.position.x - 0.2f, eyeBall2.position.y);
            Transform eyeBall1 = GameObject.Find("eye-ball-1").GetComponent<Transform>();
            eyeBall1.position = new Vector2(eyeBall1.position.x + 0.2f, eyeBall1.position.y);

            yield return new WaitForSeconds(0.1f);

            eyeBall2.position = new Vector2(eyeBall2.position.x  + 0.2f, eyeBall2.position.y);
            eyeBall1.position = new Vector2(eyeBall1.position.x  - 0.2f, eyeBall1.position.y);
        }



        public void ChangeLipAnim

            (LipAnim lipAnim)

        {
            // Sets the sprite at once with no sound and no timed reset; it stays until another
            // call changes it.
            lipExpression.GetComponent<SpriteRenderer>().sprite = lips[(int)lipAnim];
        }

        public void StopItween()
        {
            // Stops iTween tweens running on this component's own GameObject.
            iTween.Stop(gameObject);
            Debug.LogError("Itween Stopped");
        }
    }

    #endregion
}
