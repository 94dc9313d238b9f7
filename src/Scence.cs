// A situation scene of a day (element of DayContent.ScenesList); no member is read by the scripts yet.
using System;

/// <summary>
/// It has no fields, so every instance serializes with nothing in it.
/// </summary>
[Serializable]
public class Scence{
}
