/*
 * Two handle types: Position and Free.
 */
using UnityEngine;

public enum MegaHandleType
{
	Position,
	Free,
}
