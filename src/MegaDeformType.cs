/*
 * Three deform types: Old, RayCast and NearPoint.
 */
using UnityEngine;

public enum MegaDeformType
{
	Old,
	RayCast,
	NearPoint,
}
