/// <summary>
/// Banner placement at the top (one) or bottom (two) of the screen.
/// </summary>
public enum IronSourceBannerPosition
{
	TOP = 1,
	BOTTOM
}
