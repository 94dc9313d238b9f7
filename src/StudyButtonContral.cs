// Starts a study of a day: asks the server for the day's content (getDayContent), keeps it as the current day
// (GLOBAL_PARAMER_NOWDAY) and loads the study scene of that kind. Charged days (>2) need VIP. A textbook lesson's
// characters come from the local dictionary instead.
using System.Collections;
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

	public StudyType studyType;
	public ShowObject showVipOnly;
	public BookLesson lesson;
	public DataRequestBase dataRequestBase;
	public bool showLoadingScene = true;

	private string studyScene;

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
	/// 学习课本的一课：这一课的生字作为学习场景的汉字
	/// </summary>
	public void StartStudyByLesson()
	{
		DayContent dayContent = new DayContent();
		dayContent.TodayTask = getDBManager().QueryCharacterByLesson(lesson);
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, dayContent);
		StartCoroutine(getScenesManager().loadSceneAsync(GlobalStaticParameter.SCENE_STUDY_CARD, showLoadingScene));
	}

	private void StartStudy(string sid, string dayId, string scene)
	{
		if (!getStudentInfoManager().IsVIPWithOutLog && int.Parse(dayId) > 2)
		{
			showVipOnly.ShowNoRet();
			return;
		}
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
