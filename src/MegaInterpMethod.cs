/*
 * Three interpolation methods: none, linear and Bezier.
 */
using UnityEngine;

public enum MegaInterpMethod
{
	None,
	Linear,
	Bez,
}
