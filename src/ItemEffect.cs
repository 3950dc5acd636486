/// <summary>
/// Enumerates three item effects, Pulsing, Fade and None, with values 0 to 2.
/// </summary>
public enum ItemEffect
{
	Pulsing = 0,
	Fade = 1,
	None = 2
}
