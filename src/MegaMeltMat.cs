/*
 * Four named material presets for melting, plus Custom.
 */
using UnityEngine;

public enum MegaMeltMat
{
	Ice,
	Glass,
	Jelly,
	Plastic,
	Custom,
}
