/*
 * Drags an ultrasound probe over a target: picking it up shows the probe, the monitor and a
 * half-transparent scan image. Over the target the monitor's first child shows, and if cream is on
 * the scan goes fully opaque, the probe snaps home and isUltrasoundSuccess is raised for
 * UltraSoundAnim. Releasing without success restores the resting state. The isUltraSoundComplete
 * flag raised by UltraSoundAnim at its animation end is consumed here to hide the scan image.
 */
using UnityEngine;

public class UltraSound : MonoBehaviour {
    public static bool isUltrasoundSuccess=false;
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    public GameObject handAnim;
    public GameObject forUltraSound;
    public GameObject tableUltraSound;
    public GameObject monitor;
    public GameObject ultraSoundAnim;

    void OnEnable() {
        isUltrasoundSuccess = false;
    }
	void Awake () 
    {
        initialPosition = gameObject.transform.position;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
	}
	
	void Start () 
    {
	
	}
	
	void Update () 
    {
        // Clearing the flag after use makes the hide happen once per completion.
        if (UltraSoundAnim.isUltraSoundComplete)
        {
            ultraSoundAnim.GetComponent<SpriteRenderer>().enabled = false;
            UltraSoundAnim.isUltraSoundComplete = false;
        }
		if(Utility.isTouched())
        {
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began) 
		    {
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                    tableUltraSound.SetActive(false);
                    gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    monitor.SetActive(true);
                    // Half alpha previews the scan until the probe reaches the target with cream
                    // on.
                    ultraSoundAnim.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                    ultraSoundAnim.GetComponent<SpriteRenderer>().enabled = true;
                    detected = true;
                }
		    }

            if (detected) 
		    {
                // The checkup flag is set every frame while dragging and cleared by UltraSoundAnim
                // when its animation ends.
                ProjectManager.mom.isCheckUp = true;
                handAnim.SetActive(false);
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y,transform.position.z);
                if (gameObject.GetComponent<Collider2D>().bounds.Intersects(forUltraSound.GetComponent<Collider2D>().bounds))
                {
                    monitor.transform.GetChild(0).gameObject.SetActive(true);
                    if(CreamTube.isCreamOn)
                    {
                        ultraSoundAnim.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
                        ultraSoundAnim.GetComponent<SpriteRenderer>().enabled = true;
                        gameObject.GetComponent<SpriteRenderer>().enabled = false;
                        gameObject.transform.position = initialPosition;
                        // detected is cleared on success, so the release branch below is skipped
                        // and the table copy and monitor stay as they are.
                        isUltrasoundSuccess=true;
                        detected = false;
                    }
                    else
                    {
                        // Without cream the scan image is hidden even while the probe is over the
                        // target.
                        ultraSoundAnim.GetComponent<SpriteRenderer>().enabled = false;
                    }
                }
                else if(!gameObject.GetComponent<Collider2D>().bounds.Intersects(forUltraSound.GetComponent<Collider2D>().bounds))
                {
                    // Moving off the target hides only the monitor's first child; the monitor
                    // itself stays on until release.
                    monitor.transform.GetChild(0).gameObject.SetActive(false);
                }
		    }

            // Releasing before success puts the probe back, shows the table copy and hides monitor
            // and scan image.
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected) {
                detected = false;
                gameObject.transform.position = initialPosition;
                tableUltraSound.SetActive(true);
                monitor.SetActive(false);
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
                ultraSoundAnim.GetComponent<SpriteRenderer>().enabled = false;
		    }
        }
	}
}
