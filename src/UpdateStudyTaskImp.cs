/*
 * Posts an updateStudyTask request for the current day and names UpdateFinish as the callback.
 * When the reply code is "1", it refreshes the day missions, the character amount and the study
 * task before the base notification runs.
 */
using UnityEngine;
using System.Collections;


public class UpdateStudyTaskImp : UpdateStudyTaskBase {
	
	public override void UpdateTask () {
		base.UpdateTask ();
		DayContent nowday = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY) as DayContent;
		// No request is sent when no current day is stored or when it differs from the study
		// task's day.
		if(nowday != null && nowday.DayId == getStudentInfoManager().StudyTask.DayId){
			Hashtable table = new Hashtable();
			table.Add("method","updateStudyTask");
			table.Add("callBack","UpdateFinish");
			table.Add("sid",getStudentInfoManager().Student.Sid);
			table.Add("dayId",nowday.DayId);
			dataRequestBase.PostToServer<LoginReturnObj>(gameObject,table,DataRequestBase.ServerType.API,true,null);
		}
	}
	
	public override void UpdateFinish (Hashtable ret) {
		ServerMessage sm = ret["message"] as ServerMessage;
		// Only code "1" updates the mission and student data.
		if(sm.Code.Equals("1")){
			DayContent nowday = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY) as DayContent;
			getMissionManager().UpdateMission(MissionManager.Type.day,new string[]{nowday.DayId});
			LoginReturnObj  lro = ret["info"] as LoginReturnObj;
			getStudentInfoManager().CharacterAmount = lro.CharacterAmount;
			getStudentInfoManager().StudyTask = lro.StudyTask;
		}else{
			
		}
		
		// This runs for every reply code, so target is notified even when the update fails.
		base.UpdateFinish (ret);
	}
	
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
