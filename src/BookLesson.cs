/*
 * Serializable lesson record whose Id property is the SimpleSQL primary key. Bid holds the owning
 * textbook's id and Sort the lesson's number, with no checks on any value.
 */
using System;
using SimpleSQL;

[System.Serializable()]
public class BookLesson
{
		private string id;                      //索引
		private string bid;                     //下属教材id
		private int sort;                       //当前课次
		private string name;                    //课时名称
	
		[PrimaryKey]
		public string Id {
				get {
						return id;
				}

				set {
						id = value;
				}
		}

		public string Bid {
				get {
						return bid;
				}

				set {
						bid = value;
				}
		}

		public int Sort {
				get {
						return sort;
				}

				set {
						sort = value;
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
}
