/*
 * Pages through the mini-game days five at a time, slicing a list held in memory. InitDayList
 * takes the list from GlobalParameterDict when it is already cached. Otherwise it fetches the list
 * with getMiniGameDayList, and InitDayListCallBack caches it, so later enables skip the request.
 * ShowPage builds the page with getDayPage and applies it through NowDayWithPage, which sets the
 * buttons, the page indicator and the grid. The main music is muted for a while when the window
 * starts and unmuted when it is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class MiniGameListWindowControl : GlobalBase
{

	public UIGrid grid;

	public GameObject itemPrefab;

	public PageBase pageBase;

	public List<Day> gameDayList;

	public DataRequestBase dataRequestBase;

	private DayWithPage nowDayWithPage;

	public GameObject preButton;

	public GameObject nextButton;

	private int totalPage;

	private int nowPage;

	private int maxDepth;

	/// <summary>
	/// Items per page; OnEnable and ShowDayPage use this value to find a page.
	/// </summary>
	private int pageLimit = 5;

	public DayWithPage NowDayWithPage {
		get {
			return nowDayWithPage;
		}
		set {
			nowDayWithPage = value;
			totalPage = nowDayWithPage.Total;
			nowPage = nowDayWithPage.Page;
		
			if (nowPage == 1) {
				preButton.SetActive (false);
			}
			if (totalPage == 1) {
				nextButton.SetActive (false);
			}
		
			if (nowPage > 1) {	
				preButton.SetActive (true);
			}
			if (nowPage < totalPage) {	
				nextButton.SetActive (true);
			} else {
				nextButton.SetActive (false);
			}

			SetPage (nowPage, totalPage);
			ShowContent (nowDayWithPage.DayList);
		}
	}

	private void SetPage (int page, int total)
	{
		pageBase.ShowPage (page, total);
	}

	void Start ()
	{
		GameObject mainMusic = GameObject.FindGameObjectWithTag ("MainMusic");
		mainMusic.GetComponent<MuteAudioSource> ().SetAudioSourceMuteTemp ();
	}
	
	void OnDestroy ()
	{				
		GameObject mainMusic = GameObject.FindGameObjectWithTag ("MainMusic");
		if (mainMusic != null && mainMusic.GetComponent<MuteAudioSource> () != null) {
			mainMusic.GetComponent<MuteAudioSource> ().SetAudioSourceUnMuteTemp ();
		}
	}
	
	void Update ()
	{
		
	}
	
	void OnEnable ()
	{
		
		// float divided by int is float division, so DayId "7" gives 1.4, which rounds up to page
		// 2.
		nowPage = Mathf.CeilToInt (float.Parse (getStudentInfoManager ().StudyTask.DayId) / pageLimit);
		
		
		InitDayList ();
		
	}
	
	public void NextPage ()
	{
		// Does nothing until a page has been applied, and stops at the last page.
		if(nowDayWithPage == null){
			return;
		}
		if (nowPage + 1 > nowDayWithPage.Total) {
			return;
		}

		
		
		nowPage++;

		ShowPage ();
		
	}
	
	public void PrePage ()
	{
		// Stops at page 1.
		if (nowPage - 1 <= 0) {
			return;
		}
		
		nowPage--;
		ShowPage ();
		
	}

	private void RemoveGrid ()
	{
		foreach (Transform child in grid.GetChildList()) {
			DestroyImmediate (child.gameObject);
		}
		
		grid.Reposition ();	
		// AddToGrid places new items above this depth.
		maxDepth = Util.MaxDepth (grid.gameObject);
	}

	private void AddToGrid (Day day)
	{
		GameObject item = Instantiate (itemPrefab) as GameObject;
		Util.initGameObjectTransform (item, grid.gameObject);
		Util.AddDepth (item, maxDepth);
		item.GetComponent<MiniGameDayButtonControl> ().Day = day;
		item.GetComponent<MiniGameDayButtonControl> ().showContentObj.parentObj = gameObject;
	}

	private void ShowContent (List<Day> days)
	{
		RemoveGrid ();
		foreach (Day day in days) {
			AddToGrid (day);
			grid.Reposition ();
		}
		
		
	}
	
	public void ShowDayPage (string dayId)
	{
		int page = Mathf.CeilToInt (float.Parse (dayId) / float.Parse (pageLimit.ToString ()));
		// totalPage is 0 until a page is applied, so before that the page is not clamped.
		if (totalPage != 0 && page > totalPage) {
			page = totalPage;
		}
		nowPage = page;
		ShowPage ();
	}
	
	public void ShowPage ()
	{
		DayWithPage dayWithPage = getDayPage (nowPage, pageLimit);
		
		
		if (dayWithPage != null) {
			NowDayWithPage = dayWithPage;
		}else{
			SetPage (0, 0);
		}
		
	}
	
	private DayWithPage getDayPage (int page, int limit)
	{
	
		DayWithPage dayWithPage = new DayWithPage ();
		// For example, 12 days at 5 per page gives 3 pages, and page 3 holds indices 10 and 11; an
		// empty list gives Total 0 and an empty page.
		dayWithPage.Total =Mathf.CeilToInt (float.Parse(gameDayList.Count.ToString()) / float.Parse (limit.ToString()));
		dayWithPage.Page = page;
		dayWithPage.DayList = new List<Day> ();
		// A page past the end yields an empty DayList, because the loop also stops at Count.
		int start = (page - 1) * limit;
		for (int i = start; i < start + limit && i < gameDayList.Count; i++) {

			dayWithPage.DayList.Add (gameDayList [i]);
		}
		
		
		return dayWithPage;
	}
	
	//获取miniGame天列表
	public void InitDayList(){
		object value = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_MINIGAMEDAY);
		// A cached list skips the server request entirely.
		if(value != null){
			gameDayList = (List<Day>)value;
			DayListInited();
		}else{
			
			Hashtable ht = new Hashtable();
			ht.Add("method","getMiniGameDayList");
			ht.Add("callBack","InitDayListCallBack");
			dataRequestBase.PostToServer<List<Day>>(gameObject,ht,DataRequestBase.ServerType.API,true);
		}
		
	}
	
	private void InitDayListCallBack(Hashtable ret){
		ServerMessage serverMsg = ret["message"] as ServerMessage;
		if(serverMsg.Code.Equals("1")){
			 gameDayList = ret["info"] as List<Day>;
			// Cached globally, so the next InitDayList reuses it without a request.
			GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_MINIGAMEDAY, gameDayList);
			DayListInited();
		}else{
			// On failure the server's message is shown and the grid stays unchanged.
			ShowError(serverMsg.Message);
		}  
		
	}
	
	private void DayListInited(){
		ShowPage();
	}
	
	

}
