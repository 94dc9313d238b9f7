/*
 * Uses public fields, not properties. dayStars is one string, not DayStars objects.
 */
using SimpleSQL;
using UnityEngine;

public class DayStarsRemote
{
	public string id;
	public string sid;
	public string dayStars;

	public DayStarsRemote ()
	{

	}
}
