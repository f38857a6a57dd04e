/*
 * On Awake, which runs once, it disables the BackButton and reports progress 2. endingAnim shows
 * powderMain, clears dragePowder.isAnim, deactivates this object (OnDisable then re-enables the
 * button), reports progress 3, restores the first child's position and re-enables clicks.
 * activeateParticles and deactivateParticles toggle the particles object.
 */
using UnityEngine;

public class powderAnim : MonoBehaviour {

    public GameObject powderMain;
    public GameObject Child, particles;
    private Vector3 initaialPosition;
    public GameObject SceneUnlock;

    void Awake()
    {
        initaialPosition = Child.transform.position;
		GameObject.Find("BackButton").GetComponent<tk2dButton>().enabled = false;
        SceneUnlock.GetComponent<unlockScene>().UpdateStatus(2);
    }

    void OnDisable()
    {
		GameObject.Find("BackButton").GetComponent<tk2dButton>().enabled = true;
	}

    void Update()
    {

    }
    void endingAnim()
    {
        powderMain.GetComponent<SpriteRenderer>().enabled = true;
        dragePowder.isAnim = false;
        gameObject.SetActive(false);
        SceneUnlock.GetComponent<unlockScene>().UpdateStatus(3);
        transform.GetChild(0).gameObject.transform.position = initaialPosition;
        mainWorking.isClickAvailble = true;

    }

    void activeateParticles()
    {
        particles.SetActive(true);
    }
    void deactivateParticles()
    {
        particles.SetActive(false);

    }
}
