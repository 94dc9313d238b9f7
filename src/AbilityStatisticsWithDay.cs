/// <summary>
/// Carries the same statistics fields as AbilityStatistics plus an integer day ID, so one record
/// can be tagged with the day it belongs to. Lists of these records are what
/// AbilityAndCharacterStatistics holds. Every property is a plain get/set over its field with no
/// checks, and RightCount is not bounded by AnswerCount here.
/// </summary>
public class AbilityStatisticsWithDay
{
		private string sid; // 学生ID
		private string abilityType; // 能力类型
		private float gameTime; // 答题时间(秒)
		private int answerCount; // 答题数量
		private int rightCount; // 答对数量
		private int gameCount; // 答题局数
		private int createTime; // 创建时间
		private int dayId; //天数

		public string Sid {
				get {
						return sid;
				}

				set {
						sid = value;
				}
		}

		public string AbilityType {
				get {
						return abilityType;
				}

				set {
						abilityType = value;
				}
		}

		public float GameTime {
				get {
						return gameTime;
				}

				set {
						gameTime = value;
				}
		}

		public int AnswerCount {
				get {
						return answerCount;
				}

				set {
						answerCount = value;
				}
		}

		public int RightCount {
				get {
						return rightCount;
				}

				set {
						rightCount = value;
				}
		}

		public int GameCount {
				get {
						return gameCount;
				}

				set {
						gameCount = value;
				}
		}

		public int CreateTime {
				get {
						return createTime;
				}

				set {
						createTime = value;
				}
		}

		public int DayId {
				get {
						return dayId;
				}

				set {
						dayId = value;
				}
		}
}
