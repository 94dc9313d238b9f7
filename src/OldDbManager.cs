/*
 * Copies the rows of the old Loginlog table, newest first, into DBManager once, guarded by the
 * PlayerPrefs flag HashMoveOldData. The flag is set even when the copy throws, so a failed
 * migration is not retried.
 */
using UnityEngine;
using System;

public class OldDbManager : MonoBehaviour {


	public DBManager dbManager;
	private SimpleSQL.SimpleSQLManager sqlManager;

	// Use this for initialization
	void Start () {

	}

	//升级后转移老数据到新的播放列表
	public void MoveOldData()
	{
		sqlManager = gameObject.GetComponent<SimpleSQL.SimpleSQLManager>();

		// A missing key reads as 0, so the first run performs the copy.
		int mark = PlayerPrefs.GetInt("HashMoveOldData");

		if (mark != 1) {
			try{
				string querystr = "select * from Loginlog order by LoginTime desc";
				System.Collections.Generic.List<Loginlog> loginlogParam = null;
				loginlogParam = sqlManager.Query<Loginlog>(querystr);
				foreach(Loginlog log in loginlogParam)
				{
					dbManager.InsertLoginLogByLog(log);
				}
						
				PlayerPrefs.SetInt("HashMoveOldData",1);}
			catch(Exception){
				PlayerPrefs.SetInt("HashMoveOldData",1);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
