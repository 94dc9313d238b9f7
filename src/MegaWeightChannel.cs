/*
 * Four colour channels that can be used for weights, plus None.
 */
using UnityEngine;

public enum MegaWeightChannel
{
	Red,
	Green,
	Blue,
	Alpha,
	None,
}
