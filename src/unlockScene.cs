/*
 * This tracks a scene's tasks in IsWorkDone. UpdateStatus marks one task done and, once every
 * entry is true, sets a flag that Update handles on the next frame. That handling plays the
 * completion particles and sound, counts an unlocked scene, resets the tasks, shows the next-scene
 * indicator, stores progress, and loads scene 3 after 2.5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class unlockScene : MonoBehaviour
{
    bool isSceneComplete = false;
    public bool[] IsWorkDone;
    public int sceneNumber;
    public GameObject NextSceneIndication;
    public GameObject completionParticle;
    // Use this for initialization
    void Start()
    {
    }

    IEnumerator SceneCompletion()
    {
        // Each child of completionParticle is expected to carry a ParticleSystem.
        for (int i = 0; i < completionParticle.transform.childCount; i++)
        {
            completionParticle.transform.GetChild(i).transform.GetComponent<ParticleSystem>().Play();
        }
        if (ProjectManager.MFX != null)
        {
            ProjectManager.MFX.Play(SoundName.achievement);
        }
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel(3);
    }


    // Update is called once per frame
    void Update()
    {
        if (isSceneComplete)
        {
            Debug.Log("isSceneComplete");
            PlayerPrefs.SetInt("NumberOfUnlockScenes", PlayerPrefs.GetInt("NumberOfUnlockScenes") + 1);
            StartCoroutine(SceneCompletion());
            showHint.Iscomplete = true;
            for (int i = 0; i < IsWorkDone.Length; i++)
            {
                IsWorkDone[i] = false;
            }
            // Clearing the flag inside the same block makes the completion work run once for each
            // completion.
            isSceneComplete = false;
            AppController.chartBoostMainMenu = true;
            NextSceneIndication.SetActive(true);
            // For example, sceneNumber 5 gives sceneNo 2. If scenePlayedCount was 4, it becomes 6
            // and is saved. Progress is only raised, never lowered, when an earlier scene is
            // replayed.
            AppController.sceneNo = sceneNumber + 1 - 4;
            if (AppController.scenePlayedCount < sceneNumber + 1) {
                AppController.scenePlayedCount = sceneNumber + 1;
                AppController.sceneNo = AppController.scenePlayedCount - 4;
                PlayerPrefs.SetInt ("ScenePlayed", AppController.scenePlayedCount);
                PlayerPrefs.Save ();
            }

        }
    }


    void OnEnable()
    {
        for (int i = 0; i < IsWorkDone.Length; i++)
        {
            IsWorkDone[i] = false;
        }

        isSceneComplete = false;
    }
    // Update the work status 
    public void UpdateStatus(int indexNumber)
    {
        Debug.Log("UpdateStatus");
        int unfinished = 0;

        // indexNumber must be a valid index into IsWorkDone. Marking the same task again changes
        // nothing.
        IsWorkDone[indexNumber] = true;
        for (int i = 0; i < IsWorkDone.Length; i++)
        {
            if (IsWorkDone[i] == false)
            {
                unfinished = 1;
            }
        }

        // Completion is recomputed on every call from the whole array, so it becomes true only
        // when no entry is false.
        if (unfinished == 0)
            isSceneComplete = true;
        else
            isSceneComplete = false;
    }
}
