/*
 * Reports mission progress to the server and collects the rewards it sends back. Ids are joined
 * into one comma-separated string and posted with the student's sid and a mission type. When the
 * reply code is "1", the handler named in the request appends the returned rewards to
 * newAchievementList. Write ids are queued by AddWriteId and sent together by UpdateWriteMission,
 * and they stay queued until a successful reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 成就管理
/// </summary>
public class MissionManager: GlobalBase {
	public enum Type{day,character,read,write};
	public List<MissionRewards> newAchievementList;//新完成成就列表
	public DataRequestBase dataRequestAPIImp ; //远程访问
	public List<string> writeIds ;
	private int writeIdsSent;//已提交的书写id数
	public MissionManager(){
	}
	/// <summary>
	/// 更新
	/// </summary>
	public void UpdateMission(Type type,string[] id){
		// Joins ids with commas, e.g. {"3","7"} gives "3,7"; an empty first id leaves no leading
		// comma.
		string ids = string.Empty;
		foreach(string tmp in id){
			if(ids.Equals(string.Empty)){
				ids+=tmp;
			}else{
				ids = ids+","+tmp;
			}
		}
		Hashtable updataVales=new Hashtable();
		updataVales.Add("method","updateMission");
		updataVales.Add("callBack","UpdateMissionCallBack");
		// The sid comes from the student info manager, which must already be registered.
		updataVales.Add("sid",this.getStudentInfoManager().Student.Sid);
		updataVales.Add("type",type.ToString());
		updataVales.Add("id",ids);
		dataRequestAPIImp.PostToServer<List<MissionRewards>>(this.gameObject,updataVales,DataRequestBase.ServerType.API,false);
	}

	/// <summary>
	/// 更新
	/// </summary>
	public void UpdateWriteMission(){
		string ids = string.Empty;
		// Remembers how many ids went out so that the reply removes only those; ids added while
		// the request is pending are appended after them and survive.
		writeIdsSent = writeIds.Count;
		foreach(string tmp in writeIds){
			if(ids.Equals(string.Empty)){
				ids+=tmp;
			}else{
				ids = ids+","+tmp;
			}
		}
		Hashtable updataVales=new Hashtable();
		updataVales.Add("method","updateMission");
		updataVales.Add("callBack","UpdateWriteMissionCallBack");
		updataVales.Add("sid",this.getStudentInfoManager().Student.Sid);
		updataVales.Add("type",Type.write.ToString());
		updataVales.Add("id",ids);
		dataRequestAPIImp.PostToServer<List<MissionRewards>>(this.gameObject,updataVales,DataRequestBase.ServerType.API,false);
	}
	/// <summary>
	/// 更新回调
	/// </summary>
	/// <param name="ret">Ret.</param>
	private void UpdateMissionCallBack(Hashtable ret){
		ServerMessage msg = ret["message"] as ServerMessage;
		// Any code other than "1" leaves the reward list unchanged.
		if (msg.Code.Equals("1")){
		}else{
			return ;
		}
		List<MissionRewards> info =  ret["info"] as List<MissionRewards>;

		if(newAchievementList==null){
			newAchievementList = new List<MissionRewards>();
		}
		foreach(MissionRewards tmp in info){
			newAchievementList.Add(tmp);
		}
	}
	/// <summary>
	/// 更新回调
	/// </summary>
	/// <param name="ret">Ret.</param>
	private void UpdateWriteMissionCallBack(Hashtable ret){
		UpdateMissionCallBack(ret);
		if ((ret["message"] as ServerMessage).Code.Equals("1")) {
			// Drops the sent prefix only on success, so after a failed reply the ids are sent
			// again by the next UpdateWriteMission.
			writeIds.RemoveRange(0, writeIdsSent);
		}
	}
	public void AddWriteId(string id){
		if(writeIds==null){
			writeIds = new List<string>();
		}
		// Duplicates are ignored, so each id appears once per batch.
		if(!writeIds.Contains(id))
		writeIds.Add(id);
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
