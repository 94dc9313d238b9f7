namespace AnimationOrTween
{
/// <summary>
/// When the animation finishes, disable the game object.
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// Signs match Direction: -1 goes with Reverse, 1 with Forward.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}
}
