/*
 * Shows the title of one lesson and passes either a Day or a DayContent to every active child
 * DayContentButtonContral. Setting either property clears the global current day and writes the
 * title "第N课". The title takes Day.Sort for a Day and DayId for a DayContent. DownWeek opens a
 * download window for seven days that starts at this day. The grid helpers fill a grid with
 * CharacterShow items.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class DayContentWindowContral : GlobalBase
{

	private DayContent dayContent;
	public UIGrid grid;
	public GameObject itemPrefab;
	
	public Day day;
	public UILabel title;

	public DataRequestBase dataRequestBase;

	public ShowObject showDownload;

	public void DownWeek ()
	{
		DownDay (7);
	}

	private void DownDay (int num)
	{		
		// showDownload.Show returns the opened window, and that window's
		// DownloadCachesWindowContral gets the start day and the number of days.
		GameObject go = showDownload.Show ();
		go.GetComponent<DownloadCachesWindowContral> ().dayId = day.Id;
		go.GetComponent<DownloadCachesWindowContral> ().DownNum = num; 
        
		
	}

	public Day Day {
		get {
			return day;
		}
		set {
			day = value;
			
			GlobalParameterDict.setValue (GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, null);
			// For example, Sort "3" gives the title "第3课".
			string title_txt = "第" + day.Sort + "课";
			this.title.text = title_txt;
			
			// By default GetComponentsInChildren skips inactive children, and it also includes
			// this object's own components.
			DayContentButtonContral[] daycontentButtonContrals = GetComponentsInChildren<DayContentButtonContral> ();
			foreach (DayContentButtonContral dayContentButtonContral in daycontentButtonContrals) {
				
				dayContentButtonContral.Day = day;
				
			}	
			
			
		}
	}

	
	
	
	
	private void GetDayContentCallBack (Hashtable ret)
	{
		ServerMessage serverMsg = ret ["message"] as ServerMessage;
		if (serverMsg.Code.Equals ("1")) {
		} else {
			// Any code other than "1" leaves the content and the title unchanged.
			return;
		}
		this.DayContent = ret ["info"] as DayContent;
	}

	public DayContent DayContent {
		get {
			return dayContent;
		}
		set {
			dayContent = value;
			
			GlobalParameterDict.setValue (GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, null);
			
			string title_txt = "第" + dayContent.DayId + "课";
			this.title.text = title_txt;
			
			DayContentButtonContral[] daycontentButtonContrals = GetComponentsInChildren<DayContentButtonContral> ();
			foreach (DayContentButtonContral dayContentButtonContral in daycontentButtonContrals) {
				
				dayContentButtonContral.DayContent = dayContent;
				
			}	
			
		}
	}
	
	private void RemoveGrid ()
	{
		foreach (Transform child in grid.GetChildList()) {
			// DestroyImmediate removes the children now, so Reposition does not lay out items that
			// Destroy would only remove at the end of the frame.
			DestroyImmediate (child.gameObject);
		}
		grid.Reposition ();
	}
	
	private void AddToGrid (Character data)
	{
		GameObject dayContentCharacter = Instantiate (itemPrefab) as GameObject;
		Util.initGameObjectTransform (dayContentCharacter, grid.gameObject);
		// Each new item's depth is raised above the highest depth found in this window.
		Util.AddDepth (dayContentCharacter, Util.MaxDepth (this.gameObject));
		
		dayContentCharacter.GetComponent<CharacterShow> ().Data = data;
	}

	private void ShowContent (List<Character> list)
	{

		RemoveGrid ();
		foreach (Character ch in list) {
			AddToGrid (ch);
			grid.Reposition ();
		}
		
		
	}

	void Start ()
	{
		
		
	}
	
	void Update ()
	{
		
	}
}
