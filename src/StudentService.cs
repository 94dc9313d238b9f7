/*
 * Record of one service entry keyed by Id and Sid, holding product and service ids, a serial,
 * active, end and create times and an IsEffect value. All of these are stored as strings behind
 * plain get/set properties, so callers compare or parse them as text.
 */
using UnityEngine;

public class StudentService{
	private string id;
	private string sid;
	private string productId;
	private string serviceId;
	private string activeTime;
	private string endTime;
	private string createTime;
	private string serial;
	private string isEffect;
	
	public string EndTime{get{return endTime;}set{endTime = value;}}
	public string Id{get{return id;}set{id = value;}}
	public string Sid{get{return sid;}set{sid = value;}}
	public string ProductId{get{return productId;}set{productId = value;}}
	public string ServiceId{get{return serviceId;}set{serviceId = value;}}
	public string ActiveTime{get{return activeTime;}set{activeTime = value;}}
	public string CreateTime{get{return createTime;}set{createTime = value;}}
	public string Serial{get{return serial;}set{serial = value;}}
	public string IsEffect{get{return isEffect;}set{isEffect = value;}}
}
