using UnityEngine;

public class deActivatePowderPrefabe : MonoBehaviour {

	float time;
	public float delay =1;
	SpriteRenderer sprendrer;
	// Use this for initialization
	void Start () {
		sprendrer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		time = time +Time.deltaTime;
		// Fades per frame, not per second, so alpha reaches 0 after 20 frames.
		sprendrer.color = new Color(1,1,1,sprendrer.color.a-0.05f);
		if(time >=delay){
			Destroy(this.gameObject);
		}
	}
	
	void OnEnable(){
		time = 0;
	}
}
