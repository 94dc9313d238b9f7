/*
 * Holds two lists of per-day statistics, one for abilities and one for characters, plus an integer
 * time value. All are plain get/set properties with no checks, so either list may be null.
 */
using System.Collections.Generic;

public class AbilityAndCharacterStatistics
{
		private List<AbilityStatisticsWithDay> abilityStatisticsWithDayList;
		private List<CharacterStatisticsWithDay> characterStatisticsWithDayList;
		private int nowTime;
	
		public List<AbilityStatisticsWithDay> AbilityStatisticsWithDayList {
				get {
						return abilityStatisticsWithDayList;
				}

				set {
						abilityStatisticsWithDayList = value;
				}
		}

		public List<CharacterStatisticsWithDay> CharacterStatisticsWithDayList {
				get {
						return characterStatisticsWithDayList;
				}

				set {
						characterStatisticsWithDayList = value;
				}
		}

		public int NowTime {
				get {
						return nowTime;
				}

				set {
						nowTime = value;
				}
		}
}
