/// <summary>
/// Mouth expressions. Lip sprite arrays are indexed by these values; index 3 (Normal) is the
/// resting mouth restored after each expression.
/// </summary>
public enum LipAnim
{
	MouthOpen = 0,
	Smile = 1,
	Crying = 2,
	Normal = 3,
	Eating = 4
}
