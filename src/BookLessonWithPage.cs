/*
 * One page of BookLesson results with the page number and total page count. It has the same shape
 * as AchievementWithPage, and values are stored unchecked.
 */
using System.Collections.Generic;

//分页课次实体
public class BookLessonWithPage
{
		private List<BookLesson> list; //列表数据
		private int page; //页数
		private int total; //总页数
	
		public List<BookLesson> List {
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
