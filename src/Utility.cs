using UnityEngine;

/// <summary>
/// Touch helpers for the tap and drag scripts (touch 0 unless told otherwise) and the tap sound.
/// Every helper is safe to call with no touch.
/// </summary>
public static class Utility
{
	public static bool isTouched()
	{
		return Input.touchCount > 0;
	}

	/// <summary>
	/// The phase of touch index, or Canceled when there is no such touch. cam is not used; callers
	/// pass null or nothing.
	/// </summary>
	public static TouchPhase getTouched_Phase2D(int index, Camera cam = null)
	{
		if (index < 0 || index >= Input.touchCount)
			return TouchPhase.Canceled;
		return Input.GetTouch(index).phase;
	}

	/// <summary>
	/// Touch 0 in world units through Camera.main, or Vector2.zero with no touch.
	/// </summary>
	public static Vector2 getPositionVector2()
	{
		if (Input.touchCount == 0)
			return Vector2.zero;
		Vector3 world = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
		return new Vector2(world.x, world.y);
	}

	/// <summary>
	/// True when touch 0 begins this frame on col, which must be enabled.
	/// </summary>
	public static bool isClicked_2D(Collider2D col)
	{
		if (col == null || !col.enabled)
			return false;
		if (getTouched_Phase2D(0) != TouchPhase.Began)
			return false;
		return col.OverlapPoint(getPositionVector2());
	}

	/// <summary>
	/// The tap sound; the sound manager keeps it silent while the sound switches are off.
	/// </summary>
	public static void SoundPollInitCall()
	{
		if (ProjectManager.MFX != null)
			ProjectManager.MFX.Play(SoundName.buttonClick);
	}
}
