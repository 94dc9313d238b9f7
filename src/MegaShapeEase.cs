/*
 * Two easing choices for shapes: Linear and Sine.
 */
using UnityEngine;

public enum MegaShapeEase
{
	Linear,
	Sine
}
