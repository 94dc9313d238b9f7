/*
 * Pages through the lessons of the student's current junior book, six at a time, and fills a grid
 * with LessonButtonContral items. OnEnable and ChangeBook read the bid from StudentConfig and open
 * the page holding the TodayLearned lesson. ShowPage queries RemoteDataManager, and the
 * NowBookLessonWithPage setter then updates the previous and next buttons, the "page/total" label
 * and the grid. With no book chosen, the book selector is shown instead. Start mutes the main
 * music temporarily and OnDestroy unmutes it.
 */
using UnityEngine;
using System.Collections.Generic;

public class JuniorDayListWindowContral : GlobalBase {
	public UIGrid grid;
	public GameObject itemPrefab;

	public UILabel nowPageLabel;

	public RemoteDataManager remoteDataManager;

	public BookSelectButtonContral selectButton;

	public ShowObject showSelect;

	/// <summary>
	/// Six lessons per page, used both for the query and for working out the starting page.
	/// </summary>
	private int pageLimit=6;

	private BookLessonWithPage nowBookLessonWithPage;

	public GameObject preButton;
	public GameObject nextButton;

	string bid;

	int totalPage;
	int nowPage;

	int maxDepth;

	public string Bid {
		get {
			return bid;
		}
		set {
			bid=value;
		}
	}

	public BookLessonWithPage NowBookLessonWithPage{
		get{
			return nowBookLessonWithPage;
		}
		set{
			nowBookLessonWithPage=value;
			
			// The page numbers come from the returned data and overwrite nowPage.
			totalPage=nowBookLessonWithPage.Total;
			nowPage=nowBookLessonWithPage.Page;
			
			// For example, page 1 of 1 hides both buttons, and page 2 of 3 shows both.
			if (nowPage==1) {
				preButton.SetActive(false);
			}
			if (totalPage==1) {
				nextButton.SetActive(false);
			}
			
			if (nowPage>1) {
				preButton.SetActive(true);
			}
			
			if (nowPage<totalPage) {
				nextButton.SetActive(true);
			}else {
				nextButton.SetActive(false);
			}
			
			SetPage(nowPage,totalPage);


			
			
			ShowContent(nowBookLessonWithPage.List);
		}
	}

	public void ChangeBook(){
		bid=getStudentInfoManager().StudentConfig.JuniorBid;
	
		// Start page is ceil(TodayLearned / 6); TodayLearned "7" gives ceil(1.17) = 2, the page
		// with lessons 7 to 12.
		nowPage=Mathf.CeilToInt(float.Parse(getStudentInfoManager().GetJuniorTaskByBookId(bid).TodayLearned)/pageLimit);
		selectButton.ChangeBook ();
		ShowPage ();
	}

	private void SetPage(int page,int total) {
		
		
		nowPageLabel.text=page.ToString()+"/"+total.ToString();
		
	}

	void Start(){ 
		GameObject music=GameObject.FindGameObjectWithTag("MainMusic");
		// The mute set here is undone in OnDestroy.
		music.GetComponent<MuteAudioSource>().SetAudioSourceMuteTemp();
	}

	void OnDestroy() {
		GameObject music=GameObject.FindGameObjectWithTag("MainMusic");
		if (music!=null&&music.GetComponent<MuteAudioSource>()!=null) {
			music.GetComponent<MuteAudioSource>().SetAudioSourceUnMuteTemp();
		}
	}


	void Update () {
	
	}

	void OnEnable() {
		bid=getStudentInfoManager().StudentConfig.JuniorBid;
		if (bid==null||bid==string.Empty) {
			SetPage(0,0);
			ShowSelectBook();
			return;
		}

		nowPage=Mathf.CeilToInt(float.Parse(getStudentInfoManager().GetJuniorTaskByBookId(bid).TodayLearned)/pageLimit);
		ShowPage ();
	}

	public void NextPage () {
		if (nowBookLessonWithPage==null) {
			return;
		}
		// Does not move past the Total reported by the last loaded page.
		if (nowPage+1>nowBookLessonWithPage.Total) {
			return;
		}
		nowPage++;
		ShowPage ();
	}

	public void PrePage () {
		
		if (nowPage-1<=0) {
			return;
		}
		nowPage--;
		ShowPage ();
	}

	void RemoveGrid ()
	{
		foreach (Transform item in grid.GetChildList()) {
			DestroyImmediate (item.gameObject);
		}
		grid.Reposition ();
        // maxDepth is taken after clearing, so new items are offset only from the widgets that
        // remain.
        maxDepth = Util.MaxDepth(grid.gameObject);

	}
	
	/// <summary>
	/// Adds an item to the grid.
	/// </summary>
	void AddToGrid (BookLesson data)
	{
		GameObject g = Instantiate(itemPrefab) as GameObject;
		
		Util.initGameObjectTransform(g, grid.gameObject);

        Util.AddDepth(g, maxDepth);
        g.GetComponent<LessonButtonContral>().Data = data;
	}

	void ShowContent (List<BookLesson> list)
	{
		RemoveGrid ();
		foreach (BookLesson item in list) {
			
			AddToGrid(item);
			// The grid is repositioned after each add so every item is laid out as it is created.
			grid.Reposition ();
			
		}

	}

	void ShowSelectBook ()
	{
		showSelect.ShowNoRet();
	}




	
	public  void ShowPage ()
	{	
		BookLessonWithPage data=null;
		
		if (bid==null||bid==string.Empty) {
			ShowSelectBook();
			return;
		}

		try{
		
				// This object and the method name ShowPage are passed along; a null result leaves
				// the current page unchanged here.
				data=remoteDataManager.QueryBookLessonList(nowPage, pageLimit,bid, gameObject, "ShowPage");
		}catch(UnityException e) {
		
			Debug.Log(e.Message);
			// An out-of-page error steps back one page through PrePage, which calls ShowPage
			// again; any other error resets the label to 0/0.
			if (e.Message.Equals(GlobalStaticParameter.DB_OUT_PAGE)) {
				PrePage();
			
			}else {
			SetPage(0,0);
			return;
			}
			
		}
	
		if (data!=null) {
			NowBookLessonWithPage=data;
		}
		
		
		
	}




}
