// The student's textbook-course progress for one book (server JSON): lesson sort learned today and its state ("0"/"1").
using UnityEngine;

public class JuniorTask{
	private string bookId;
	private string todayLearned;
	private string todayState;

	public string BookId{get{return bookId;}set{bookId = value;}}
	public string TodayLearned{get{return todayLearned;}set{todayLearned = value;}}
	public string TodayState{get{return todayState;}set{todayState = value;}}
}
