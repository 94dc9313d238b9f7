// Counts a game's answers, rights and answer time, turns them into a score and stars, and shows the score window.
using System.Collections.Generic;
using UnityEngine;

public class ScoresContral : GlobalBase {

	public GameObject scoreWindow;
	public List<GameObject> stars;
	public UILabel scoreLabel;

	public float fullScoreTime = 30;
	public int fullStar;
	public int answerCount;
	public int rightCount;
	public float answerTime;
	public int score;
	public int starNum;

	float startTime;
	int questionAnswerCount;

	public void StartCountTime() {
		startTime = Time.time;
		questionAnswerCount = 0;
	}

	public void AddAnswerCount() {
		answerCount++;
		questionAnswerCount++;
	}

	public void AddRightCount() {
		rightCount++;
	}

	public void AddAnswerTime() {
		answerTime = Time.time - startTime;
	}

	/// <summary>
	/// 本题得星：限时内答对3星，超时2星，再超时1星；每多答错一次少1星，至少1星
	/// </summary>
	public void CalculateScores() {
		// Example: with fullScoreTime 30, an answerTime of 20 gives 3 stars, 45 gives 2 and 70
		// gives 1.
		int questionStar = answerTime <= fullScoreTime ? 3 : (answerTime <= fullScoreTime * 2 ? 2 : 1);
		// questionAnswerCount includes the right answer. For example, 2 stars with 3 answers (two
		// of them wrong) gives max(1, 2 - 2) = 1.
		questionStar = Mathf.Max(1, questionStar - (questionAnswerCount - 1));
		score += questionStar;
		// This resets the timer and the per-question count but not answerTime, so AddAnswerTime
		// must run before each CalculateScores.
		StartCountTime();
	}

	public void CalculateScoresWithCallBack(GameObject target, string method) {
		CalculateScores();
		target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// 成绩窗口：游戏按得分占满分的比例给星，组句按答对占作答的比例给星
	/// </summary>
	public void ShowScoresWindow() {
		StudentStatisticsManager manager = getStudentStatisticsManager();
		if (fullStar > 0) {
			// Example: fullStar 9 and score 7 give ceil(2.33) = 3 stars; a score of 3 gives 1.
			starNum = Mathf.CeilToInt(3f * score / fullStar);
		} else if (manager.tempQuestionCount > 0) {
			// When fullStar is 0, the manager's counts are used: 7 right out of 10 gives a score
			// of 70 and ceil(2.1) = 3 stars. If both counts are zero, score and starNum keep their
			// earlier values.
			score = Mathf.CeilToInt(100f * manager.tempRightCount / manager.tempQuestionCount);
			starNum = Mathf.CeilToInt(3f * manager.tempRightCount / manager.tempQuestionCount);
		}
		for (int i = 0; i < stars.Count; i++) {
			stars[i].SetActive(i < starNum);
		}
		if (scoreLabel != null) {
			scoreLabel.text = score.ToString();
		}
		scoreWindow.SetActive(true);
	}
}
