/*
 * Shows a lesson's mastery as up to three filling star sprites. Setting Lesson clears the stars
 * and queries the lesson's characters only when its Sort is within the book's TodayLearned.
 * Assigning LessonCharacterList averages a score from local character statistics and animates the
 * star fill amounts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JuniorDayStarControl : GlobalBase {
	
	public List<UISprite> starSpriteList;

	private BookLesson lesson;
	private List<Character> lessonCharacterList;

	public RemoteDataManager remoteDataManager;
	
	public BookLesson Lesson {
		get {
			return lesson;
		}
		set {
			lesson=value;
			
			// Clearing comes first, so a lesson not yet reached keeps empty stars.
			SetZero();

				if (lesson.Sort<=int.Parse(getStudentInfoManager().GetJuniorTaskByBookId(lesson.Bid).TodayLearned)) {

					InitCharacters ();
				}
		}
	}

	private void InitCharacters() {
		List<Character> data=null;
		try{
			 // On a UnityException the error is logged and the stars stay empty.
			 data=	 remoteDataManager.QueryCharacterByLesson(lesson,gameObject,"InitCharacters");
		}catch(UnityException e) {
			Debug.Log(e.Message);
			return;
		}
		
		if (data!=null) {
			LessonCharacterList=data;
		}
		
	}

	public List<Character> LessonCharacterList {
		get {
			return lessonCharacterList;
		}
		set {
			lessonCharacterList=value;
			ShowDayStars();
		}
	}

	void ShowDayStars() {
		// Builds a comma-separated id list, for example "12,15,20".
		string ids = string.Empty;
		foreach (Character item in lessonCharacterList) {
			if (ids==string.Empty) {
				ids+=item.Id;
			}else {
				ids=ids+","+item.Id;
			}
		}
		
		List<CharacterStatistics> statisticsList= getDBManager().QueryCharacterStatistcsListByIds (getStudentInfoManager().Student.Sid,ids);
	
		float score=0;
		foreach (CharacterStatistics item in statisticsList) {

			// Each character scores (StudyCount*5 + RightCount*150/AnswerCount) /
			// GLOBAL_MASTERY_SCORE, with the ratio term 0 when nothing was answered; StudyCount 2
			// with 3 right of 4 gives (10 + 112.5) divided by that constant.
			score+=float.Parse((item.StudyCount*5+(item.AnswerCount==0?0f:float.Parse(item.RightCount.ToString())*150/float.Parse(item.AnswerCount.ToString()))).ToString())/GlobalStaticParameter.GLOBAL_MASTERY_SCORE;
		}
		// The sum is averaged over the number of statistics, then capped at 1.
		score/=float.Parse(statisticsList.Count.ToString());

		if (score>1) {
			
			score=1;
		}
		
		if (score>0) {

			StartCoroutine(ShowStarsTo (score));
		}else{
			SetZero();
		}

	}

	void SetZero() {
		foreach (UISprite item in starSpriteList) {
			item.fillAmount=0;
		}
	}
	
	IEnumerator ShowStarsTo (float to) {


		int childTo = 0;

		// The fill step per frame is Time.fixedDeltaTime, raised to at least 0.25, so a full star
		// fills in four frames at most.
		float speed=Time.fixedDeltaTime;
		
		if (speed<0.25f) {
			speed=0.25f;
			
		}
		// The number of stars touched is one up to 0.3, two up to 0.6, and three above that.
		if (to<=0.3f) {
			childTo = 1;
		} else if (to>0.3f&&to<=0.6f) {
			childTo=2;
		}else if (to>0.6f&&to<=1) {
			childTo=3;
		}
		
		for (int i=0; i<childTo; i++) {
			
			UISprite starSprite=starSpriteList[i];
			
			float childValueTo = 1;
			if (i==childTo-1) {
				// Only the last star is partial; for a score of 0.45, star 0 fills fully and star
				// 1 fills to (0.45 - 0.3) / 0.3 = 0.5.
				childValueTo=(to-0.3f*i)/0.3f;
			}
			
			while (starSprite.fillAmount<childValueTo) {
				starSprite.fillAmount+=speed;
				yield return null;
			}
			// The loop can overshoot, so the fill is set to the exact target afterwards.
			starSprite.fillAmount=childValueTo;
		}
		yield return null;
		
		
	}


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
