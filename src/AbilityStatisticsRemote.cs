// The student's mini-game ability statistics as the server keeps them: "type:gameTime,answer,right,gameCount|…".
using UnityEngine;

public class AbilityStatisticsRemote{
	private string sid;
	private string statistics;

	public string Sid{get{return sid;}set{sid = value;}}
	public string Statistics{get{return statistics;}set{statistics = value;}}
}
