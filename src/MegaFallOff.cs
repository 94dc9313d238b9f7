/*
 * Three falloff curve choices: Gauss, Linear and Point.
 */
using UnityEngine;

public enum MegaFallOff
{
	Gauss,
	Linear,
	Point,
}
