/*
 * Serializable achievement record whose Id property is marked as the SimpleSQL primary key. All
 * fields, including the two flags, are strings.
 */
using System;
using SimpleSQL;

[System.Serializable()]
public class Achievement
{
		private string id;                  //索引
		private string name;                //名称
		private string conditionDes;        //条件介绍
		private string gifDes;              //奖品描述
		/// <summary>
		/// Stored as a string like HasReceive below, so code reading it compares text rather than a
		/// bool.
		/// </summary>
		private string isEffect;            //是否有效
		private string hasReceive;          //是否已经领取：0：未领取 1：已领取

		/// <summary>
		/// Marks Id as the key column, so two records with the same Id refer to one row.
		/// </summary>
		[PrimaryKey]
		public string Id {
				get {
						return id;
				}

				set {
						id = value;
				}
		}

		public string Name {
				get {
						return name;
				}

				set {
						name = value;
				}
		}

		public string ConditionDes {
				get {
						return conditionDes;
				}

				set {
						conditionDes = value;
				}
		}

		public string GifDes {
				get {
						return gifDes;
				}

				set {
						gifDes = value;
				}
		}

		public string IsEffect {
				get {
						return isEffect;
				}

				set {
						isEffect = value;
				}
		}

		public string HasReceive {
				get {
						return hasReceive;
				}

				set {
						hasReceive = value;
				}
		}
}
