/*
 * Fills one statistics row. Setting AbilityStatistics shows the game name and drives three
 * ProcessBarShowContral bars, for play time, accuracy and game count. TimeTotal, AccuracyTotal and
 * CountTotal pass each bar's maximum to its total, which the bar divides the value by.
 */
using UnityEngine;

public class gameStatisticsItemContral : MonoBehaviour
{
		public UILabel gameType;
		public ProcessBarShowContral timeShow;
		public ProcessBarShowContral accuracyShow;
		public ProcessBarShowContral countShow;
		private AbilityStatistics abilityStatistics;
		public AbilityStatistics AbilityStatistics {
				get {
						return abilityStatistics;
				}
				set {
						abilityStatistics = value;
						gameType.text = SZUtil.getGameNameByType (abilityStatistics.AbilityType);

						//显示游戏时间
						int showTimeType = Util.transSecondsToType (Mathf.CeilToInt (abilityStatistics.GameTime));
						// Util.transSecondsToType picks the unit: 0 shows hours, 1 shows minutes,
						// and anything else shows seconds. The time bar's total is converted to
						// the same unit first, so a total of 7200 becomes 2 hours.
						if (showTimeType == 0) {
								TimeTotal = TimeTotal / 3600;
								timeShow.suffix = "小时";
								timeShow.Value = abilityStatistics.GameTime / 3600;
						} else if (showTimeType == 1) {
								TimeTotal = TimeTotal / 60;
								timeShow.suffix = "分钟";
								timeShow.Value = abilityStatistics.GameTime / 60;
						} else {
								timeShow.suffix = "秒";
								timeShow.Value = abilityStatistics.GameTime;
						}
			
						//显示正确率
						accuracyShow.suffix = "%";
						// No answers gives 0; otherwise the value is right answers over answers
						// times 100, rounded up, so 3 of 4 gives 75.
						accuracyShow.Value = abilityStatistics.AnswerCount == 0 ? 0 : Mathf.Ceil (float.Parse (abilityStatistics.RightCount.ToString ()) / float.Parse (abilityStatistics.AnswerCount.ToString ()) * 100);

						//显示统计次数
						countShow.suffix = "次";
						countShow.Value = abilityStatistics.GameCount;
				}
		}

		private float timeTotal;
		public float TimeTotal {
				get {
						return timeTotal;
				}
				set {
						timeTotal = value;
						timeShow.total = value;
				}
		}

		private float accuracyTotal;
		public float AccuracyTotal {
				get {
						return accuracyTotal;
				}
				set {
						accuracyTotal = value;
						accuracyShow.total = value;
				}
		}

		private float countTotal;
		public float CountTotal {
				get {
						return countTotal;
				}
				set {
						countTotal = value;
						countShow.total = value;
				}
		}

		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
