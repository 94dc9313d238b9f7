namespace AnimationOrTween
{
/// <summary>
/// Direction in which the animations will play.
/// </summary>

public enum Direction
{
	/// <summary>
	/// Reverse and Forward are -1 and 1, with Toggle between as 0.
	/// </summary>
	Reverse = -1,
	Toggle  = 0,
	Forward = 1,
}
}
