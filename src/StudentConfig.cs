/*
 * Record keyed by Id and Sid whose nine members, including StudyNum, StudyTime, TipsTime and the
 * HasTips and HasVictoryAni options, are all strings. Any numeric or true/false use therefore
 * requires parsing by the caller.
 */
using UnityEngine;

public class StudentConfig{
	private string id;
	private string sid;
	private string studyNum;
	private string studyTime;
	private string tipsTime;
	private string hasTips;
	private string hasVictoryAni;
	private string bid;
	private string juniorBid;

	public string Id {get{return id;}set{id = value;}}
	public string Sid {get{return sid;}set{sid = value;}}
	public string StudyNum {get{return studyNum;}set{studyNum = value;}}
	public string StudyTime {get{return studyTime;}set{studyTime = value;}}
	public string TipsTime {get{return tipsTime;}set{tipsTime = value;}}
	public string HasTips {get{return hasTips;}set{hasTips = value;}}
	public string HasVictoryAni {get{return hasVictoryAni;}set{hasVictoryAni = value;}}
	public string Bid {get{return bid;}set{bid = value;}}
	public string JuniorBid {get{return juniorBid;}set{juniorBid = value;}}
}
