// Stand-in for the 2D Toolkit button (tk2dButton): a touch that begins on this object's enabled
// BoxCollider sends messageName to targetObject, with messageValue when the scene sets one.
using UnityEngine;

public class tk2dButton : MonoBehaviour {

	public GameObject targetObject;
	public string messageName = "";
	public int messageValue = -1;	// Set by the scene (e.g. a build index) to send it with the message; -1 sends none.

	void Update() {
		if (Input.touchCount == 0) return;
		Touch touch = Input.GetTouch(0);
		if (touch.phase != TouchPhase.Began) return;
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null || !box.enabled) return;
		Vector3 p = Camera.main.ScreenToWorldPoint(touch.position);
		Bounds b = box.bounds;
		if (p.x < b.min.x || p.x > b.max.x || p.y < b.min.y || p.y > b.max.y) return;
		if (targetObject != null && !string.IsNullOrEmpty(messageName)) {
			if (messageValue >= 0) targetObject.SendMessage(messageName, messageValue);
			else targetObject.SendMessage(messageName);
		}
	}
}
