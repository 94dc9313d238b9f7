// A mini game of a day (element of DayContent.GameList and DownloadObj.Games): Type is a MiniGameMainContral.Type
// name, Url the address of the game's asset bundle (its …Prefab with the question list).
using System;

[Serializable]
public class MiniGame{
	private string id;
	private string type;
	private string url;
	public string Id{get{return id;}set{id = value;}}
	public string Type{get{return type;}set{type = value;}}
	public string Url{get{return url;}set{url = value;}}
}
