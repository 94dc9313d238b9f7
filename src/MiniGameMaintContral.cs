/*
 * Shows summary statistics of mini-game play. Setting AbilityList sums play time, answers, right
 * answers and game counts over all entries, then writes time, accuracy, count and up to three game
 * names to four labels. OnEnable reuses a non-empty cached list; otherwise it zeroes the labels
 * and queries remoteDataManager, passing this gameObject and the GetContent name with the query.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniGameMaintContral : GlobalBase
{
		public RemoteDataManager remoteDataManager;
		public UILabel countLabel;
		public UILabel accuracyLabel;
		public UILabel timeLabel;
		public UILabel recentLabel;

		private List<AbilityStatistics> abilityList;
		public List<AbilityStatistics> AbilityList {
				get {
						return abilityList;
				}
				set {
						abilityList = value;
						// A null list is stored but leaves the labels untouched.
						if (value == null) {
								return;
						}
						float gameTimeCount = 0;
						int accuracyCount = 0;
						int answerCountCount = 0;
						int rightCountCount = 0;
						int gameCountCount = 0;
						int gameNameCount = 0;
						string typeNameTotal = string.Empty;
						foreach (AbilityStatistics item in value) {
								gameTimeCount += item.GameTime;
								answerCountCount += item.AnswerCount;
								rightCountCount += item.RightCount;
								gameCountCount += item.GameCount;
								// Only the first three entries contribute names, joined by "、";
								// four entries A, B, C, D give "A、B、C".
								if (typeNameTotal == string.Empty && gameNameCount < 3) {
										typeNameTotal = SZUtil.getGameNameByType (item.AbilityType);
								} else if (gameNameCount < 3) {
										typeNameTotal = typeNameTotal + "、" + SZUtil.getGameNameByType (item.AbilityType);
								}
								gameNameCount += 1;
						}
						// Accuracy is right answers over answers as a percent, rounded up: 7 right
						// of 9 gives 77.8, shown as 78%. A negative result is clamped to 0 below.
						accuracyCount = Mathf.CeilToInt (float.Parse (rightCountCount.ToString ()) / float.Parse (answerCountCount.ToString ()) * 100);
			timeLabel.text = Util.transSecondsToShow (Mathf.CeilToInt (gameTimeCount));
			if (accuracyCount < 0) {
				accuracyCount = 0;
			}
						accuracyLabel.text = accuracyCount.ToString () + "%";
						recentLabel.text = typeNameTotal;
						countLabel.text = gameCountCount.ToString ();
				}
		}

		void OnEnable ()
		{
				GetContent ();
		}

		void GetContent ()
		{
				// A cached non-empty list is re-applied through the setter, so the labels refresh
				// without a request.
				if (abilityList != null && abilityList.Count > 0) {
						AbilityList = abilityList;
				} else {
						timeLabel.text = "0";
						accuracyLabel.text = "0%";
						recentLabel.text = string.Empty;
						countLabel.text = "0";

						List<AbilityStatistics> singleCountHistoryList = null;
						try {
								singleCountHistoryList = remoteDataManager.QueryAbilityStatisticsList (getStudentInfoManager ().Student.Sid, gameObject, "GetContent");
						} catch (UnityException e) {
								Debug.Log (e.Message);
								// On a UnityException the list is cleared and the zeroed labels
								// stay.
								AbilityList = null;
								return;
						}

						// A null result also leaves the zeroed labels in place.
						if (singleCountHistoryList != null) {
								AbilityList = singleCountHistoryList;
						}
				}
		}

		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{

		}
}
