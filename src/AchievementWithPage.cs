/*
 * One page of Achievement results: the list, the current page number and the total page count.
 * Values are stored as given, with no check that Page lies within Total.
 */
using System.Collections.Generic;

//包含一个Achievement的List和  page和Total页数
public class AchievementWithPage
{
		private List<Achievement> list; //列表数据
		private int page; //页数
		private int total; //总页数
	
		public List<Achievement> List {
				get {
						return list;
				}

				set {
						list = value;
				}
		}

		public int Page {
				get {
						return page;
				}

				set {
						page = value;
				}
		}

		public int Total {
				get {
						return total;
				}

				set {
						total = value;
				}
		}
	
}
