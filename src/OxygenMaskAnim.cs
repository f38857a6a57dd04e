/*
 * Ends the mask animation: it reports progress 4 to the scene unlocker, hides and resets this
 * sprite, reactivates oxygenMaskObj, hides the sweat object, clears OxygenMask.isMaskOn and stops
 * sound. startBreathSound plays the breath effect only when ProjectManager.MFX exists and sets the
 * crying lip animation either way.
 */
using UnityEngine;

public class OxygenMaskAnim : MonoBehaviour {

    Vector3 initialPosition;
    public GameObject oxygenMaskObj, swet,sceneUnlocker;
    void Awake()
    {
        initialPosition = gameObject.transform.position;
    }
    void Start()
    {
        
    }
    void Update()
    {

    }

    void AtEnimEnd()
    {
        sceneUnlocker.GetComponent<unlockScene>().UpdateStatus(4);
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.transform.position = initialPosition;
        oxygenMaskObj.SetActive(true);
        swet.SetActive(false);
        OxygenMask.isMaskOn = false;

        soundHandLer.stopSound();
    }

    void startBreathSound()
    {

        if(ProjectManager.MFX != null)
        ProjectManager.MFX.Play(SoundName.breath);

        ProjectManager.mom.ChangeLipAnim(LipAnim.Crying);
    }


}
