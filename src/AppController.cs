using UnityEngine;

/// <summary>
/// The game state shared by every scene: the mother and baby chosen, scene numbers and counts,
/// purchase and dialogue flags, sound and music switches and the celebration's gift slots. Also
/// scales lengths of the 800x1280 portrait design to the screen.
/// </summary>
public static class AppController
{
	// Dialogues and purchase
	public static bool isDialogue;					// A GUI dialogue is up; taps elsewhere are ignored
	public static int isPurchased;					// 1 once "nbl_unlock_all" is bought (mirrors "GamePurchased")
	public static bool showPurchaseDialogue;			// Shows the "Play N more times" dialogue
	public static int toPlay;						// Plays still needed to unlock the tapped item
	public static bool chartBoostMainMenu;			// Show an interstitial on the next main menu

	// Progress
	public static int gamePlayed;					// Games played (mirrors "GamePlayed")
	public static int sceneNo;						// Scene shown by the level selection, from 0
	public static int scenePlayedCount;				// Highest scene unlocked (mirrors "ScenePlayed")

	// Chosen characters
	public static int motherNumber = 1;				// 1 to 4; scenes index their mothers with motherNumber - 1
	public static int babyNumber;					// 0 to 3

	// Sound
	public static bool IsSound = true;				// Effects on
	public static bool IsMusick = true;				// Music on

	// Mother's scenes
	public static int MC_EatableNumber;				// The food the mother asks for
	public static int MC_ShakeHint;					// The juice the mother asks for

	// Baby's bath: hat and moch sprite index
	public static int HatMoch;

	// Celebration: gift slots 1 to 4 (-1 is empty) and gifts left
	public static int C_g1 = -1;
	public static int C_g2 = -1;
	public static int C_g3 = -1;
	public static int C_g4 = -1;
	public static int C_GiftCount;
	public static bool otherWorking;				// A gift is playing; the others wait

	public static void SetOtherWorking(bool value)
	{
		otherWorking = value;
	}

	/// <summary>
	/// A width in design pixels (800 wide) as screen pixels.
	/// </summary>
	public static float getMWidth(float value)
	{
		return value * Screen.width / 800f;
	}

	/// <summary>
	/// A height in design pixels (1280 high) as screen pixels.
	/// </summary>
	public static float getMHeight(float value)
	{
		return value * Screen.height / 1280f;
	}
}
