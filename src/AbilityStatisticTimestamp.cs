/*
 * Serializable record pairing a student ID with an integer last-update time. The properties store
 * values unchanged and validate nothing.
 */
using System;

// 首页统计表时间实体类
[System.Serializable()]
public class AbilityStatisticTimestamp
{
		private string sid; // 学生ID
		private int lastUpdateTime; // 最近修改时间

		public string Sid {
				get {
						return sid;
				}

				set {
						sid = value;
				}
		}

		public int LastUpdateTime {
				get {
						return lastUpdateTime;
				}

				set {
						lastUpdateTime = value;
				}
		}
}
