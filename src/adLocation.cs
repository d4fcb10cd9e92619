/// <summary>
/// Where the ad banner sits: Bottom along the foot of the screen, Top at its head.
/// </summary>
public enum adLocation
{
	Top,
	Bottom
}
