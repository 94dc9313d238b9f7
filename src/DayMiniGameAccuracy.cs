/*
 * Record keyed by DayId and Sid with integer answer and right counts and a float AnswerTime,
 * unlike the all-integer DayCharacterGameAccuracy.
 */
using UnityEngine;

public class DayMiniGameAccuracy{
	private string dayId;
	private string sid;
	private int answerCount;
	private int rightCount;
	private float answerTime;

	public string DayId{get{return dayId;}set{dayId = value;}}
	public string Sid{get{return sid;}set{sid = value;}}
	public int AnswerCount{get{return answerCount;}set{answerCount = value;}}
	public int RightCount{get{return rightCount;}set{rightCount = value;}}
	public float AnswerTime{get{return answerTime;}set{answerTime = value;}}
}
