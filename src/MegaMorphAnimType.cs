/*
 * Two curve types for morph animation: Bezier and Hermite.
 */
using UnityEngine;

public enum MegaMorphAnimType
{
	Bezier,
	Hermite,
}
