// The student's pinyin course progress (server JSON): current day and finish time ("0" = not finished).
using UnityEngine;

public class PinyinStudyTask{
	private string dayId;
	private string finishTime;

	public string DayId{get{return dayId;}set{dayId = value;}}
	public string FinishTime{get{return finishTime;}set{finishTime = value;}}
}
