/*
 * Groups one day's content: Character lists for earlier, yesterday, today, tomorrow and situation
 * tasks, plus sentences, scenes and mini-games, with a stage, day ID and two flags. All members
 * are plain get/set properties. The lists and strings start null and the flags start false, so
 * callers must assign the lists before reading them. Nothing here sets IsLoaded or IsFinished.
 */
using System;
using System.Collections.Generic;

public class DayContent {
	private List<Character> ealierTask;
	private List<Character> yesterdayTask;
	private List<Character> tomorrowTask;
	private List<Character> todayTask;
	private List<Character> situationTask;
	private List<Sentence> sentenceList;
	private List<Scence> scenesList;
	private List<MiniGame> gameList;
	
	private string stage;
	private string dayId;
	/// <summary>
	/// Boolean is System.Boolean, the same type as the bool used for isLoaded.
	/// </summary>
	private Boolean isFinished;
	
	private bool isLoaded;
	
		
	public bool IsLoaded{
		get{return isLoaded;}
		set{isLoaded = value;}
	}
	public List<Character> EalierTask
	{
		get{return ealierTask;}
		set{ealierTask = value;}
	}
	public List<Character> YesterdayTask
	{
		get{return yesterdayTask;}
		set{yesterdayTask = value;}
	}
	public List<Character> TomorrowTask
	{
		get{return tomorrowTask;}
		set{tomorrowTask = value;}
	}
	public List<Character> TodayTask
	{
		get{return todayTask;}
		set{todayTask = value;}
	}
	public List<MiniGame> GameList
	{
		get{return gameList;}
		set{gameList = value;}
	}
	public List<Character> SituationTask
	{
		get{return situationTask;}
		set{situationTask = value;}
	}
	public List<Scence> ScenesList
	{
		get{return scenesList;}
		set{scenesList=value;}
	}
	public String Stage
	{
		get{return stage;}
		set{stage = value;}
	}
	public String DayId
	{
		get{return dayId;}
		set{dayId=value;}
	}
	public Boolean IsFinished
	{
		get{return isFinished;}
		set{isFinished=value;}
	}
	public List<Sentence> SentenceList
	{
		get{return sentenceList;}
		set{sentenceList=value;}
	}
}
