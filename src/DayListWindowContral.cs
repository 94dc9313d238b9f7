/*
 * Pages through the lesson days, six to a page, and rebuilds a grid of DayButtonContral items for
 * each page. OnEnable picks the page that holds the student's current study day and calls
 * ShowPage. ShowPage asks RemoteDataManager for that page, and a page returned at once is applied
 * through NowDayWithPage. Applying a page sets the previous and next buttons, the page indicator
 * and the grid. The main music is muted for a while when the window starts and unmuted when it is
 * destroyed.
 */
using System.Collections.Generic;

using UnityEngine;

public class DayListWindowContral : GlobalBase
{

	public UIGrid grid;
	public GameObject itemPrefab;
	public PageBase pageBase;
	public GameObject preButton;
	public GameObject nextButton;
	public RemoteDataManager remoteDataManager;
	private DayWithPage nowDayWithPage;
	
	private int totalPage;
	private int nowPage;
	private int maxDepth;
	private int pageLimit = 6; 
	
	public DayWithPage NowDayWithPage {
		get {
			return nowDayWithPage;
		}
		set {
			nowDayWithPage = value;
			totalPage = nowDayWithPage.Total;
			nowPage = nowDayWithPage.Page;
			
			// For example, page 1 of 3 hides Previous and shows Next, page 3 of 3 shows Previous
			// and hides Next, and page 1 of 1 hides both.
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
		// This assumes an object tagged MainMusic with MuteAudioSource exists; OnDestroy undoes
		// the mute.
		mainMusic.GetComponent<MuteAudioSource> ().SetAudioSourceMuteTemp ();
	}
	
	void OnDestroy ()
	{				
		GameObject mainMusic = GameObject.FindGameObjectWithTag ("MainMusic");
		// Checked because at teardown the music object or its component may already be gone.
		if (mainMusic != null && mainMusic.GetComponent<MuteAudioSource> () != null) {
			mainMusic.GetComponent<MuteAudioSource> ().SetAudioSourceUnMuteTemp ();
		}
	}
	
	void Update ()
	{
		
	}
	
	void OnEnable ()
	{
		
		// The study DayId must parse as a number; for example "13" gives 13/6 ≈ 2.17, which rounds
		// up to page 3.
		nowPage = Mathf.CeilToInt (float.Parse (getStudentInfoManager ().StudyTask.DayId) / 6f);
		
		ShowPage ();
		
		
		
	}
	
	public void NextPage ()
	{
		if(nowDayWithPage == null){
			return;
		}
		// NextPage does nothing until a page has been loaded, and it stops at the last page.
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
		item.GetComponent<DayButtonContral> ().Day = day;
		item.GetComponent<DayButtonContral> ().showContentObj.parentObj = gameObject;
	}

	private void ShowContent (List<Day> days)
	{
		RemoveGrid ();
		foreach (Day d in days) {
			AddToGrid (d);
			grid.Reposition ();
		}
		
		
	}
	
	public void ShowDayPage (string dayId)
	{
		// Uses the same arithmetic as OnEnable; it clamps to totalPage only after a page has
		// loaded, since totalPage stays 0 until then.
		int page = Mathf.CeilToInt (float.Parse (dayId) / float.Parse (pageLimit.ToString ()));
		if (totalPage != 0 && page > totalPage) {
			page = totalPage;
		}
		nowPage = page;
		ShowPage ();
	}
	
	public void ShowPage ()
	{
		DayWithPage dayWithPage = null;
		try {
			// When QueryDayList throws a UnityException, the indicator is reset to 0/0; a null
			// result leaves the page shown as it is.
			dayWithPage = remoteDataManager.QueryDayList (nowPage, pageLimit, gameObject, "ShowPage");	
		} catch (UnityException unityException) {
			Debug.Log (unityException.Message);
			SetPage (0, 0);
			return;
		}
		
		
		if (dayWithPage != null) {
			NowDayWithPage = dayWithPage;
		}
		
	}
	
	

}
