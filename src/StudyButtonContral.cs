// Starts a study of a day: asks the server for the day's content (getDayContent), keeps it as the current day
// (GLOBAL_PARAMER_NOWDAY) and loads the study scene of that kind. Charged days (>2) need VIP. A review of chosen
// characters (getCharacter for each), or of a textbook lesson's characters, becomes a day of its own in the same way.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StudyButtonContral : GlobalBase
{
	/// <summary>
	/// 学习类型，每种对应一个学习场景
	/// </summary>
	public enum StudyType
	{
		Card,
		Associate,
		Structure,
		Situation,
		Game,
		IntellectGame
	}

	/// <summary>
	/// SceneOf uses this to pick the scene for review and character-review studies;
	/// StartStudyByDayId always opens the card scene.
	/// </summary>
	public StudyType studyType;
	public ShowObject showVipOnly;
	public BookLesson lesson;
	public DataRequestBase dataRequestBase;
	public bool showLoadingScene = true;

	private string studyScene;
	private string[] reviewCids;
	private List<Character> reviewCharacters;

	/// <summary>
	/// Card, and any other unlisted value, opens the study-card scene.
	/// </summary>
	string SceneOf(StudyType type)
	{
		switch (type)
		{
			case StudyType.Associate:
				return GlobalStaticParameter.SCENE_ASSOCIATE_CARD;
			case StudyType.Structure:
				return GlobalStaticParameter.SCENE_STRUCTURE_CARD;
			case StudyType.Situation:
				return GlobalStaticParameter.SCENE_SITUATION_CARD;
			case StudyType.Game:
				return GlobalStaticParameter.SCENE_GAME;
			case StudyType.IntellectGame:
				return GlobalStaticParameter.SCENE_INTELLECT_GAME;
			default:
				return GlobalStaticParameter.SCENE_STUDY_CARD;
		}
	}

	/// <summary>
	/// 学习当天课程（从识字卡片开始）
	/// </summary>
	public void StartStudyByDayId(string dayId)
	{
		// These day entry points need a student to be logged in, because they read Student.Sid.
		StartStudy(getStudentInfoManager().Student.Sid, dayId, GlobalStaticParameter.SCENE_STUDY_CARD);
	}

	/// <summary>
	/// 复习识字：按按钮的学习类型进入卡片、联想或语境识字
	/// </summary>
	public void StartStudyCharacterByDayId(string dayId)
	{
		StartStudy(getStudentInfoManager().Student.Sid, dayId, SceneOf(studyType));
	}

	/// <summary>
	/// 跟我写
	/// </summary>
	public void StartStudyFollowCharacterByDayId(string dayId)
	{
		StartStudy(getStudentInfoManager().Student.Sid, dayId, GlobalStaticParameter.SCENE_STRUCTURE_CARD);
	}

	/// <summary>
	/// 组句游戏
	/// </summary>
	public void StartStudyGameByDayId(string dayId)
	{
		StartStudy(getStudentInfoManager().Student.Sid, dayId, GlobalStaticParameter.SCENE_GAME);
	}

	/// <summary>
	/// 益智游戏
	/// </summary>
	public void StudyGame(string sid, string dayId)
	{
		StartStudy(sid, dayId, GlobalStaticParameter.SCENE_INTELLECT_GAME);
	}

	/// <summary>
	/// 学习课本的一课：这一课的生字（本地字典）如自选复习一样逐个取得后作为学习场景的字
	/// </summary>
	public void StartStudyByLesson()
	{
		List<string> cids = new List<string>();
		// lesson must be set. With no characters, Join gives "", which Split turns into one empty
		// id, so one getCharacter request is still sent.
		foreach (Character character in getDBManager().QueryCharacterByLesson(lesson))
		{
			cids.Add(character.Id);
		}
		StartReviewStudy(string.Join(",", cids.ToArray()));
	}

	/// <summary>
	/// 自选复习：选中的字（逗号分隔的id）逐个取得后作为学习场景的字
	/// </summary>
	public void StartReviewStudy(string cids)
	{
		// Ids keep their order, and duplicates are fetched again as separate entries.
		reviewCids = cids.Split(',');
		reviewCharacters = new List<Character>();
		GetReviewCharacter();
	}

	private void GetReviewCharacter()
	{
		// Only one request is open at a time: each callback adds one character and calls this
		// again. Because reviewCharacters.Count is the next index, "3,5" fetches 3, then 5, and
		// then builds the day once the count reaches 2.
		if (reviewCharacters.Count == reviewCids.Length)
		{
			// The built day has no day id, and TodayTask and SituationTask share one list object.
			// This path skips the VIP check.
			DayContent day = new DayContent();
			day.TodayTask = reviewCharacters;
			day.SituationTask = reviewCharacters;
			GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, day);
			StartCoroutine(getScenesManager().loadSceneAsync(SceneOf(studyType), showLoadingScene));
			return;
		}
		Hashtable ht = new Hashtable();
		ht.Add("method", "getCharacter");
		ht.Add("callBack", "GetReviewCharacterCallBack");
		ht.Add("cid", reviewCids[reviewCharacters.Count]);
		dataRequestBase.PostToServer<Character>(gameObject, ht, DataRequestBase.ServerType.API, true);
	}

	private void GetReviewCharacterCallBack(Hashtable ret)
	{
		ServerMessage serverMsg = ret["message"] as ServerMessage;
		if (!serverMsg.Code.Equals("1"))
		{
			// A failed fetch ends the chain. The characters fetched so far stay until the next
			// StartReviewStudy replaces the list.
			ShowError(serverMsg.Message);
			return;
		}
		reviewCharacters.Add(ret["info"] as Character);
		GetReviewCharacter();
	}

	private void StartStudy(string sid, string dayId, string scene)
	{
		// int.Parse throws on a non-numeric dayId. For non-VIP students, days 1 and 2 open and day
		// "3" shows the VIP-only window.
		if (!getStudentInfoManager().IsVIPWithOutLog && int.Parse(dayId) > 2)
		{
			showVipOnly.ShowNoRet();
			return;
		}
		// The scene is kept in a field for the callback, so a second StartStudy before the answer
		// arrives replaces it.
		studyScene = scene;
		Hashtable ht = new Hashtable();
		ht.Add("method", "getDayContent");
		ht.Add("callBack", "GetDayContentCallBack");
		ht.Add("sid", sid);
		ht.Add("dayId", dayId);
		dataRequestBase.PostToServer<DayContent>(gameObject, ht, DataRequestBase.ServerType.API, true);
	}

	private void GetDayContentCallBack(Hashtable ret)
	{
		ServerMessage serverMsg = ret["message"] as ServerMessage;
		if (!serverMsg.Code.Equals("1"))
		{
			ShowError(serverMsg.Message);
			return;
		}
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, ret["info"] as DayContent);
		StartCoroutine(getScenesManager().loadSceneAsync(studyScene, showLoadingScene));
	}
}
