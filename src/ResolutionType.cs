/// <summary>
/// Which promotion keys and banners to use: portrait or landscape.
/// </summary>
public enum ResolutionType
{
	Portrait,
	LandScape
}
