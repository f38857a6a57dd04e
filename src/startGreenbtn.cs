using UnityEngine;

/// <summary>
/// Holds no behaviour; the green button's visibility is set by shakeBtnClick.
/// </summary>
public class startGreenbtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
