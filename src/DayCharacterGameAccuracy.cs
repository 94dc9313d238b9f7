/*
 * Record keyed by DayId and Sid with integer answer, right, score and count values; nothing here
 * keeps RightCount at or below AnswerCount.
 */
using UnityEngine;

public class DayCharacterGameAccuracy{
	private string dayId;
	private string sid;
	private int answerCount;
	private int rightCount;
	private int score;
	private int count;

	public string DayId{get{return dayId;}set{dayId = value;}}
	public string Sid{get{return sid;}set{sid = value;}}
	public int AnswerCount{get{return answerCount;}set{answerCount = value;}}
	public int RightCount{get{return rightCount;}set{rightCount = value;}}
	public int Score{get{return score;}set{score = value;}}
	public int Count{get{return count;}set{count = value;}}

}
