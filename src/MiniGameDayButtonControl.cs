/*
 * Sets the look of one mini-game day button by comparing the day's Sort with the student's current
 * study DayId; the result decides the background sprite, the number colour and a lock icon.
 * StartDayStudy blocks days after the current one and blocks the current day when it has no task.
 * Otherwise it starts the game through StudyButtonContral.
 */
using System;

using UnityEngine;

public class MiniGameDayButtonControl : GlobalBase
{
	public UILabel num;
	
	public UISprite background;
	
	public ShowObject showUnStudyObj;
	
	public ShowObject showContentObj;

	public ShowObject showAllStudyFinishObj;
	
	public Color unstudyColor;
	
	public Color studyingColor;
	
	public Color studyedColor;

	public GameObject lockObj;
	
	private Day day;

	public Day Day {
		get {
			return day;
		}
		set {
			day = value;
			num.text = day.Sort;
			// Days after the current study day look unstudied and show no lock.
			if (int.Parse (day.Sort) > int.Parse (getStudentInfoManager ().StudyTask.DayId)) {
				background.spriteName = "趣味游戏-列表-未学";
				num.color = unstudyColor;
				lockObj.SetActive(false);
			} else if (int.Parse (day.Sort) < int.Parse (getStudentInfoManager ().StudyTask.DayId)) {	
				background.spriteName = "趣味游戏-列表-已学";
				num.color = studyedColor;
				if(!getStudentInfoManager ().IsVIPWithOutLog){
					if(int.Parse (day.Sort)<=2){
					lockObj.SetActive(false);
					}else{
						lockObj.SetActive(true);
					}
				}else{
					lockObj.SetActive(false);
				}
			} else if (int.Parse (day.Sort) == int.Parse (getStudentInfoManager ().StudyTask.DayId)) {
				background.spriteName = "趣味游戏-列表-在学";
				num.color = studyingColor;
				// Sends PlayAnim to this object and its children; DontRequireReceiver means no
				// error is raised if nothing handles it.
				BroadcastMessage ("PlayAnim", SendMessageOptions.DontRequireReceiver);
				
				if(!getStudentInfoManager ().IsVIPWithOutLog){
					if(int.Parse (day.Sort)<=2){
					lockObj.SetActive(false);
					}else{
						lockObj.SetActive(true);
					}
				}else{
					lockObj.SetActive(false);
				}
				
			}else{
				background.spriteName = "趣味游戏-列表-未学";
				num.color = unstudyColor;
				lockObj.SetActive(false);				
			}
		}
	}
	
	public void StartDayStudy ()
	{
		// Here the day's Id is compared with the study DayId, while the Day setter compares Sort.
		if (int.Parse (day.Id) > int.Parse (getStudentInfoManager ().StudyTask.DayId)) {
			showUnStudyObj.ShowNoRet();
			
			return;
		}
		
		if (int.Parse (day.Id) == int.Parse (getStudentInfoManager ().StudyTask.DayId)) {
			// On the current day, a null or empty TodayTask opens the all-finished window instead
			// of the game.
			if(getStudentInfoManager ().StudyTask.TodayTask == null || getStudentInfoManager ().StudyTask.TodayTask == string.Empty){
				showAllStudyFinishObj.ShowNoRet();
				return;
			}
		}
		
		
		GetComponent<StudyButtonContral>().StudyGame(getStudentInfoManager ().Student.Sid,day.Id);
		
	}
	
	void Start ()
	{
		
		
		
	}
	
	void Update ()
	{
		
	}
}
