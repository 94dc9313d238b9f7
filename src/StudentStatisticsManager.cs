/*
 * Gathers per-character and per-mini-game statistics in two Hashtables and posts them to the
 * server. Character entries are keyed by character id and mini-game entries by the game type's
 * name. Gameplay code calls AddCharacterStatistics and AddAbilityStatistics to grow the counts;
 * SubmitCharacterStatics recomputes scores with AddCharacterScore before serialising and posting.
 * On a success reply the callbacks clear the matching table and null the cached timestamp in the
 * student info manager. ResetStatics, run from Start, creates both tables, which every other table
 * access relies on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StudentStatisticsManager : GlobalBase {
	
	public DataRequestBase dataRequestAPIImp;
	public RemoteDataManager remoteDataManager;
	private Hashtable characterStatisticsTable;
	private Hashtable abilityStatisticsTable;

	/// <summary>
	/// Running counts since ClearTempCount, raised together with the per-character answer and right
	/// counts.
	/// </summary>
	public int tempQuestionCount = 0;
	public int tempRightCount = 0;
	
	private float abilityStartTime = 0;
	private float abilityTime = 0;
	private float characterStartTime = 0;
	private float characterTime = 0;

	public void ClearTempCount() {
		tempRightCount = 0;
		tempQuestionCount = 0;
	}

	public void SubmitCharacterStatics() {
		// 上次提交未返回时不重复提交（请求对象的启用会再次触发提交）
		if (dataRequestAPIImp.IsRequesting) {
			return;
		}

		// Scores are recomputed for every entry so the posted data carries current values.
		AddCharacterScore();

		List<CharacterStatistics> saveList = new List<CharacterStatistics>();
		foreach(DictionaryEntry de in characterStatisticsTable) {
			saveList.Add((CharacterStatistics)de.Value);
		}
		Debug.Log(saveList.Count);
		if (saveList.Count > 0) {
			// dayId is sent empty when no current day is stored in the global dictionary.
			object dayContent = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY);
			DayContent dc = null;
			if (dayContent != null) {
				dc = dayContent as DayContent;
			}

			Hashtable statisticTable = new Hashtable();
			statisticTable.Add("method", "saveCharacterStatistics");
			statisticTable.Add("callBack", "SubmitCharacterStaticsCallBack");
			statisticTable.Add("sid", getStudentInfoManager().Student.Sid);
			if (dayContent != null) {
				statisticTable.Add("dayId", dc.DayId);
			} else {
				statisticTable.Add("dayId", string.Empty);
			}
			statisticTable.Add("characterStatistics", Util.ListToJson<CharacterStatistics>(saveList));
			dataRequestAPIImp.PostToServer<object>(gameObject, statisticTable, DataRequestBase.ServerType.API, true, null);
		}
	}

	public void SubmitCharacterStaticsCallBack(Hashtable ret) {
		ServerMessage message = ret["message"] as ServerMessage;
		if(message.Code.Equals("1")){
			// On success the sent statistics are dropped; a failed reply keeps them, so the next
			// submission sends them again.
			this.characterStatisticsTable.Clear();
			getStudentInfoManager().CharacterStatisticsTimeStamp = null;
		}else{
			return;
		}
	}

	public void ClearAbilityStatistics() {
		this.abilityStatisticsTable.Clear();
	}

	public void ClearAllStatistics() {
		this.characterStatisticsTable.Clear();
		this.abilityStatisticsTable.Clear();
	}

	public void SubmitAbilityStatics() {
		List<AbilityStatistics> saveList = new List<AbilityStatistics>();
		foreach(DictionaryEntry de in abilityStatisticsTable) {
			saveList.Add((AbilityStatistics)de.Value);
		}
		
		if (saveList.Count > 0) {
			DayContent dayContent = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY) as DayContent;

			Hashtable statisticTable = new Hashtable();
			statisticTable.Add("method", "saveAbilityStatistics");
			statisticTable.Add("callBack", "SubmitAbilityStaticsCallBack");
			statisticTable.Add("sid", getStudentInfoManager().Student.Sid);
			statisticTable.Add("dayId", dayContent != null ? dayContent.DayId : string.Empty);
			statisticTable.Add("abilityStatistics", Util.ListToJson<AbilityStatistics>(saveList));
			dataRequestAPIImp.PostToServer<object>(gameObject, statisticTable, DataRequestBase.ServerType.API, false, null);
		}
	}
	
	public void SubmitAbilityStaticsCallBack(Hashtable ret) {
		ServerMessage message = ret["message"] as ServerMessage;
		if(message.Code.Equals("1")){
			// Success clears ability statistics only; character statistics are untouched.
			ClearAbilityStatistics();
			getStudentInfoManager().AbilityStatisticsTimeStamp = null;
		}else{
			return;
		}
	}
	
	public void ResetStatics() {
		// New tables discard any statistics not yet submitted.
		characterStatisticsTable = new Hashtable();
		abilityStatisticsTable = new Hashtable();
		
		abilityStartTime = 0;
		characterStartTime = 0;
		characterTime = 0;
	}

	public enum CharacterCountType {
		studyCount,
		answerCount,
		rightCount,
		answerTime
	}
	
	public enum AbilityCountType {
		time,
		answerCount,
		rightCount
	}
	
	public void AddCharacterStatistics(CharacterCountType type, Character character, float time) {
		object o = null;
		switch (type) {
		case CharacterCountType.studyCount:
			// Each case creates an entry with that count at 1 on first sight or increments the
			// existing one; for example, studyCount then answerCount for one id leaves StudyCount
			// 1 and AnswerCount 1 on the same entry.
			o = characterStatisticsTable[character.Id];
			if (o == null) {
				CharacterStatistics newStatistics = new CharacterStatistics();
				newStatistics.Id = character.Id;
				newStatistics.StudyCount = 1;
				characterStatisticsTable.Add(character.Id, newStatistics);
			} else {
				CharacterStatistics newStatistics = (CharacterStatistics) o;
				newStatistics.StudyCount ++;
				characterStatisticsTable[character.Id] = newStatistics;
			}
			break;
		case CharacterCountType.answerCount:
			// Also counted in tempQuestionCount, whether or not the entry exists yet.
			tempQuestionCount ++;
			o = characterStatisticsTable[character.Id];
			if (o == null) {
				CharacterStatistics newStatistics = new CharacterStatistics();
				newStatistics.Id = character.Id;
				newStatistics.AnswerCount = 1;
				characterStatisticsTable.Add(character.Id, newStatistics);
			} else {
				CharacterStatistics newStatistics = (CharacterStatistics) o;
				newStatistics.AnswerCount ++;
				characterStatisticsTable[character.Id] = newStatistics;
			}
			break;
		case CharacterCountType.rightCount:
			tempRightCount ++;
			o = characterStatisticsTable[character.Id];
			if (o == null) {
				CharacterStatistics newStatistics = new CharacterStatistics();
				newStatistics.Id = character.Id;
				newStatistics.RightCount = 1;
				characterStatisticsTable.Add(character.Id, newStatistics);
			} else {
				CharacterStatistics newStatistics = (CharacterStatistics) o;
				newStatistics.RightCount ++;
				characterStatisticsTable[character.Id] = newStatistics;
			}
			break;
		case CharacterCountType.answerTime:
			o = characterStatisticsTable[character.Id];
			if (o == null) {
				CharacterStatistics newStatistics = new CharacterStatistics();
				newStatistics.Id = character.Id;
				newStatistics.AnswerTime = time;
				characterStatisticsTable.Add(character.Id, newStatistics);
			} else {
				CharacterStatistics newStatistics = (CharacterStatistics) o;
				// Answer times add up over all calls for a character.
				newStatistics.AnswerTime += time;
				characterStatisticsTable[character.Id] = newStatistics;
			}
			break;
		default:
			break;
		}
	}

	public void AddCharacterScore() {
		// Building a new table avoids writing into the Hashtable while it is being enumerated.
		Hashtable newStatisticTable = new Hashtable();
		foreach (DictionaryEntry de in characterStatisticsTable) {
			string id = (string)de.Key;
			CharacterStatistics statistics = (CharacterStatistics)de.Value;

			statistics.Score = CalculateScore(statistics.AnswerCount, statistics.RightCount, statistics.AnswerTime);

			newStatisticTable.Add(id, statistics);
		}
		characterStatisticsTable = newStatisticTable;
	}

	int CalculateScore(int answer, int right, float answerTime) {
		// The /10 and *10 cancel, so the score is accuracy percent plus answerTime, rounded up and
		// clamped to 0..100; for example 3 right of 4 in 2.5 s gives 75 + 2.5 = 77.5, then 78.
		int score = Mathf.CeilToInt(((float.Parse(right.ToString()) / float.Parse(answer.ToString()))*100) + (answerTime/10f)*10f);

		if (score < 0) {
			score = 0;
		}
		if (score > 100) {
			score = 100;
		}

		return score;
	}

	public void StartAbilityCountTime() {
		abilityStartTime = Time.time;
	}
	public float EndtAbilityTime() {
		abilityStartTime = Time.time - abilityStartTime;
		return abilityStartTime;
	}
	
	public void StartCharacterTime() {
		characterStartTime = Time.time;
	}
	public float EndCharacterTime() {
		// Elapsed game time (Time.time) in seconds since StartCharacterTime.
		characterTime = Time.time - characterStartTime;
		return characterTime;
	}

	public void AddAbilityStatistics(AbilityCountType type, MiniGameMainContral.Type gameType) {
		object o = null;
		switch (type) {
		case AbilityCountType.time:
			// The time case overwrites GameTime with the time since StartAbilityCountTime rather
			// than adding to it, then zeroes the start; for example a start at 12 s and a call at
			// 40 s store 28.
			o = abilityStatisticsTable[gameType.ToString()];
			if (o == null) {
				AbilityStatistics statistics = new AbilityStatistics();
				statistics.AbilityType = gameType.ToString();
				statistics.GameTime = Time.time - abilityStartTime;
				abilityStatisticsTable.Add(gameType.ToString(), statistics);
			} else {
				AbilityStatistics statistics = (AbilityStatistics) o;
				statistics.GameTime = Time.time - abilityStartTime;
				abilityStatisticsTable[gameType.ToString()] = statistics;
			}
			this.abilityStartTime = 0;
			break;
		case AbilityCountType.answerCount:
			// The answer and right cases create or increment the entry for this game type, keyed
			// by its enum name.
			o = abilityStatisticsTable[gameType.ToString()];
			if (o == null) {
				AbilityStatistics statistics = new AbilityStatistics();
				statistics.AbilityType = gameType.ToString();
				statistics.AnswerCount = 1;
				abilityStatisticsTable.Add(gameType.ToString(), statistics);
			} else {
				AbilityStatistics statistics = (AbilityStatistics) o;
				statistics.AnswerCount ++;
				abilityStatisticsTable[gameType.ToString()] = statistics;
			}
			break;
		case AbilityCountType.rightCount:
			o = abilityStatisticsTable[gameType.ToString()];
			if (o == null) {
				AbilityStatistics statistics = new AbilityStatistics();
				statistics.AbilityType = gameType.ToString();
				statistics.RightCount = 1;
				abilityStatisticsTable.Add(gameType.ToString(), statistics);
			} else {
				AbilityStatistics statistics = (AbilityStatistics) o;
				statistics.RightCount ++;
				abilityStatisticsTable[gameType.ToString()] = statistics;
			}
			break;
		default:
			break;
		}
	}
	
	public CharacterStatistics GetCharacterStatistics(string id) {
		return null;
	}
	
	public AbilityStatistics GetAbilityStatistics(MiniGameMainContral.Type gameType) {
		return null;
	}
	
	void Start () {
		// Creates the statistics tables that all add, submit and clear methods use.
		ResetStatics();
	}
	
	void Update () {
	}
}
