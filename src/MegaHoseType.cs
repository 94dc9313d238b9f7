/*
 * Three hose cross-section shapes: Round, Rectangle and DSection.
 */
using UnityEngine;

public enum MegaHoseType
{
	Round,
	Rectangle,
	DSection,
}
