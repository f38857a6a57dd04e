using UnityEngine;

/// <summary>
/// Flags for the shampoo animation, which Shower and Sponge reset to false.
/// </summary>
public class ShampoAnimEnd : MonoBehaviour {

	public static bool isAnimEnd = false;
	public static bool isAnimObjFalse;
	/// <summary>
	/// The flags are static, so each enable starts a fresh round.
	/// </summary>
	void OnEnable()
	{
		isAnimEnd = false;
		isAnimObjFalse = false;
	}
	
	// Use this for initialization
	void Awake ()
	{
		// Hidden until something else turns the renderer on.
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void AnimEnd() 
	{
		isAnimEnd = true;
	}
}
