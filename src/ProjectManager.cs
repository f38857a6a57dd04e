using App.ProjectNamespace;

/// <summary>
/// Shared references to the scene's one-of-a-kind objects; each registers itself when it starts
/// (the sound manager when it wakes).
/// </summary>
public static class ProjectManager
{
	public static ActiveThisInScene activeInScene;
	public static BabyAnimationController babe;
	public static MomyAnimationController mom;
	public static SoundManager MFX;
}
