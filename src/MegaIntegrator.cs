/*
 * Four choices of integration method: Euler, two Verlet forms and MidPoint.
 */
using UnityEngine;

public enum MegaIntegrator
{
	Euler,
	Verlet,
	VerletTimeCorrected,
	MidPoint,
}
