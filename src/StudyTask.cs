// A day task of the student (server JSON): the day, its character ids (comma-joined) and whether it is studied ("0"/"1").
using UnityEngine;

public class StudyTask{
	private string dayId;
	private string todayTask;
	private string studyState;

	public string DayId{get{return dayId;}set{dayId = value;}}
	public string TodayTask{get{return todayTask;}set{todayTask = value;}}
	public string StudyState{get{return studyState;}set{studyState = value;}}
}
