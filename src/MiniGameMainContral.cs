// Controller of the mini-game scene; for now only its game types (names are stored as AbilityStatistics.AbilityType).
using UnityEngine;

public class MiniGameMainContral : MonoBehaviour {

	public enum Type {
		CharacterJigsaw,
		ColorGraphics,
		Connection,
		DailySort,
		DescriptionCorrespondence,
		FindDifferent,
		FindSame,
		Grouping,
		InterestingLiteracy,
		LookingShadow,
		Memoryflop,
		MemorySort
	}
}
