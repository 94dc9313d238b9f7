/*
 * Four named rubber presets, plus Custom.
 */
using UnityEngine;

public enum MegaRubberType
{
	Custom,
	SoftRubber,
	HardRubber,
	Jelly,
	SoftLatex,
}
