using UnityEngine;

public class spawnerPowder : MonoBehaviour {
		public GameObject ObjectToShow;
		public float SpawnTimeDelay = 3f;
		
		// Use this for initialization
		void Start () {
	

		
		}
		
		void OnEnable()
		{
				// The first spawn comes after SpawnTimeDelay seconds, then one every 2 seconds
				// while enabled.
				InvokeRepeating("spawn", SpawnTimeDelay, 2f);
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		public void spawn()
		{
				Instantiate (ObjectToShow, this.transform.position, ObjectToShow.transform.rotation);
		}
		
		void OnDisable()
		{
				// Without this, each re-enable would add another repeating schedule.
				CancelInvoke("spawn");
		}
}
