// Controller of the mini-game scene: runs the current day's games (DayContent.GameList) one after another — the
// scene's game of that type gets its MiniGame and is shown; Next (from the score window) moves on — and when they
// have ended sends the ability statistics and goes back to the main scene. Type names are stored as
// AbilityStatistics.AbilityType.
using System.Collections.Generic;
using UnityEngine;

public class MiniGameMainContral : ProcessContralBase {

	public enum Type {
		CharacterJigsaw,
		ColorGraphics,
		Connection,
		DailySort,
		DescriptionCorrespondence,
		FindDifferent,
		FindSame,
		Grouping,
		InterestingLiteracy,
		LookingShadow,
		Memoryflop,
		MemorySort
	}

	public List<GameBaseContral> games;
	public DownLoadBase downloadService;
	public GameBaseContral nowGame;

	List<MiniGame> gameList;
	int nowIndex = -1;

	public override void Start () {
		DayContent dayContent = GlobalParameterDict.getValue (GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY) as DayContent;
		gameList = dayContent.GameList;
		Next ();
	}

	/// <summary>
	/// 下一个游戏；全部结束后提交能力统计，回到主场景
	/// </summary>
	public override void Next () {
		if (nowGame != null) {
			nowGame.gameObject.SetActive (false);
		}
		nowIndex++;
		if (nowIndex >= gameList.Count) {
			nowGame = null;
			getStudentStatisticsManager ().SubmitAbilityStatics ();
			ScenesManager scenesManager = getScenesManager ();
			scenesManager.StartCoroutine (scenesManager.loadSceneAsync (GlobalStaticParameter.SCENE_MAIN, true));
			return;
		}
		MiniGame game = gameList [nowIndex];
		nowGame = games.Find (g => g.type.ToString () == game.Type);
		if (nowGame == null) {
			Next ();
			return;
		}
		nowGame.miniGame = game;
		nowGame.downloadService = downloadService;
		nowGame.mianContral = this;
		scoresContral.score = 0;
		scoresContral.scoreWindow.SetActive (false);
		nowGame.gameObject.SetActive (true);
	}
}
