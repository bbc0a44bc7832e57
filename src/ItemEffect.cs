/// <summary>
/// Visual effect for an item: pulsing, fading, or none at all.
/// </summary>
public enum ItemEffect
{
	Pulsing,
	Fade,
	None
}
