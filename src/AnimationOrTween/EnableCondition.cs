using UnityEngine;

namespace AnimationOrTween
{
/// <summary>
/// What to do with the target object if it's not active.
/// </summary>

public enum EnableCondition
{
	/// <summary>
	/// DoNothing is 0, so it is the default value.
	/// </summary>
	DoNothing = 0,
	EnableThenPlay,
}
}
