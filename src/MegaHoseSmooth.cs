/*
 * Four smoothing choices for a hose: all, none, sides or segments.
 */
using UnityEngine;

public enum MegaHoseSmooth
{
	SMOOTHALL,
	SMOOTHNONE,
	SMOOTHSIDES,
	SMOOTHSEGS,
}
