// The student's character statistics as the server keeps them: "cid:study,answer,right,score[,answerTime]|…".
using UnityEngine;

public class CharacterStatisticsRemote{
	private string sid;
	private string statistics;

	public string Sid{get{return sid;}set{sid = value;}}
	public string Statistics{get{return statistics;}set{statistics = value;}}
}
