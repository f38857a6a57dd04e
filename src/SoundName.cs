/// <summary>
/// The sounds the sound manager knows by name. The mama voice-overs sit at 44 to 49, where
/// SoundPlayer.PlayMamaVOs picks one at random.
/// </summary>
public enum SoundName
{
	// Music
	BGM_Main_Menu,
	BGM_Level_Selection,
	BGM_Game_Play,

	// Effects
	buttonClick,
	babySmile,
	babyCry,
	babbyGiggle,
	breath,
	eating,
	drinkingJuice,
	blender_button_press,
	blender,
	achievement,

	// Mama voice-overs
	mamaVO_1 = 44,
	mamaVO_2 = 45,
	mamaVO_3 = 46,
	mamaVO_4 = 47,
	mamaVO_5 = 48,
	mamaVO_6 = 49
}
