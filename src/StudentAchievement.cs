/*
 * Pairs a Sid with an Aid and a CreateTime, all strings behind get/set properties.
 */
using UnityEngine;

public class StudentAchievement{
	private string sid;
	private string aid;
	private string createTime;

	public string Sid {get{return sid;}set{sid = value;}}
	public string Aid {get{return aid;}set{aid = value;}}
	public string CreateTime {get{return createTime;}set{createTime = value;}}
}
