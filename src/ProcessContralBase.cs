// Runs a study scene: hands the day's characters to its steps (InitDataBase windows, in the order listed),
// shows them one after another, and at the end shows the score window or marks the day studied and goes back
// to the main scene.
using System.Collections.Generic;
using UnityEngine;

public class ProcessContralBase : GlobalBase {

	public List<InitDataBase> steps;
	public GameObject nextButton;
	public GameObject preButton;
	public ScoresContral scoresContral;
	public bool showScoreWindow;
	public int nowStep = -1;

	List<Character> characters;
	List<InitDataBase> inited = new List<InitDataBase>();

	public override void Start () {
		base.Start();
		DayContent day = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY) as DayContent;
		if (day != null) {
			characters = getScenesManager().nowScenesName == GlobalStaticParameter.SCENE_SITUATION_CARD ? day.SituationTask : day.TodayTask;
		}
		getStudentStatisticsManager().ClearTempCount();
		foreach (InitDataBase step in steps) {
			step.InitContral(this);
			step.gameObject.SetActive(false);
		}
		ShowStep(0);
	}

	void ShowStep(int i) {
		nowStep = i;
		for (int j = 0; j < steps.Count; j++) {
			steps[j].gameObject.SetActive(j == i);
		}
		if (nextButton != null) {
			nextButton.SetActive(inited.Contains(steps[i]));
		}
		if (!inited.Contains(steps[i])) {
			inited.Add(steps[i]);
			steps[i].InitData(characters);
		}
		if (preButton != null) {
			preButton.SetActive(i > 0);
		}
	}

	/// <summary>
	/// 当前步骤可以结束：显示下一步按钮；需要时显示成绩窗口
	/// </summary>
	public void StepFinish() {
		if (showScoreWindow) {
			showScoreWindow = false;
			scoresContral.ShowScoresWindow();
			return;
		}
		if (nextButton != null) {
			nextButton.SetActive(true);
		}
	}

	public void Next() {
		if (nowStep + 1 < steps.Count) {
			ShowStep(nowStep + 1);
		} else {
			Finish();
		}
	}

	public void Pre() {
		if (nowStep > 0) {
			ShowStep(nowStep - 1);
		}
	}

	/// <summary>
	/// 学习完成：标记已学，回到主场景的当天内容
	/// </summary>
	public void Finish() {
		GlobalParameterDict.setValue("CharacterStudied", 1);
		ScenesManager scenesManager = getScenesManager();
		DayContent day = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY) as DayContent;
		if (day != null) {
			scenesManager.executeMethodAfterLoad = "ShowDayContent";
			scenesManager.param = day.DayId;
		}
		scenesManager.StartCoroutine(scenesManager.loadSceneAsync(GlobalStaticParameter.SCENE_MAIN, true));
	}
}
