/*
 * Two volume shapes: Box and Sphere.
 */
using UnityEngine;

public enum MegaVolumeType
{
	Box,
	Sphere,
}
