/*
 * Holds six strings, Id, Sid, Learned, Learning, Reject and Stand, each behind a get/set property
 * with no checks or conversion; StudentInfo carries one.
 */
using UnityEngine;

public class CharacterAmount{
	private string id;
	private string sid;
	private string learned;
	private string learning;
	private string reject;
	private string stand;

	public string Id {get{return id;} set{id = value;}}
	public string Sid {get{return sid;} set{sid = value;}}
	public string Learned {get{return learned;} set{learned = value;}}
	public string Learning {get{return learning;} set{learning = value;}}
	public string Reject {get{return reject;} set{reject = value;}}
	public string Stand {get{return stand;} set{stand = value;}}
}
