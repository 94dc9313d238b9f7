/*
 * Shows one page of the student's learned characters from a remote query, lets the user move up to
 * ten of them into a review grid, and starts a review with the chosen ids. InitContent sends the
 * page request. When a result arrives, the CharacterStatisticsWithPage setter updates the paging
 * buttons and hands the list to CharacterStatisticsList, which restarts the ShowLearned coroutine
 * to refill the learned grid one item per frame. Items call back by method name: learned items
 * call MoveToReview and review items call MoveToLearend, and both moves refresh the start button
 * through ChangeButtonSprite. Paging and sort changes all end in InitContent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DIYReviewWindowContral : GlobalBase
{
	public RemoteDataManager remoteDataManager;
	
	public UIGrid toReviewGrid;
	public UIGrid grid;
	public GameObject learnedItemPrefab;
	public GameObject toReviewItemPrefab;

	/// <summary>
	/// Current page, counted from 1; it is reset to 1 in OnEnable and ChangeSort and moved by
	/// NextPage and PrePage.
	/// </summary>
	private int nowPage;
	/// <summary>
	/// Page count copied from the last result's Total, not an item count.
	/// </summary>
	private int totalPage;
	private bool isAdding=false;
	
	public UIToggle toggle;
	
	/// <summary>
	/// Starts at -1, meaning no order has been chosen yet; the Sort setter maps 0 to ascending and
	/// 1 to descending.
	/// </summary>
	public int sort = -1;
	private string sortType = "asc";
	

	//字符与页数
	private int limit = 10;

	
	
	#region Unity Interface
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	#endregion


	public StudyButtonContral studyButtonContral;
	
	public UISprite startButtonSprite;
	
	public List<CharacterStatistics> CharacterStatisticsList {
		get {
			return characterStatisticsList;
		}
		// The first list that arrives while sort is still negative picks ascending order through
		// Sort, which also runs InitContent for a new query. Any running fill is then stopped and
		// ShowLearned starts over, so an earlier fill does not keep adding items.
		set {
			characterStatisticsList = value;
			if (sort < 0) {
				Sort = 0;
			}
			
			StopAllCoroutines ();
			StartCoroutine ("ShowLearned");
		}
	}
	
	
	private List<CharacterStatistics> characterStatisticsList;
	
	private CharacterStatisticsWithPage characterStatisticsWithPage;

	public CharacterStatisticsWithPage CharacterStatisticsWithPage {
		get {
			return characterStatisticsWithPage;
		}
		set {
			// Null is ignored, so a failed query leaves the current page on screen. Example: Page
			// 1 of Total 3 hides the previous button and shows next; Page 3 of 3 shows previous
			// and hides next.
			if(value!=null)
			{
				characterStatisticsWithPage = value;
				totalPage = value.Total;
				int page = value.Page;
				
				if(page == 1)
				{
					preButton.SetActive(false);
				}
				if(totalPage == 1)
				{
					nextButton.SetActive(false);
				}
				if(page>1)
				{
					preButton.SetActive(true);
				}
				if(page<totalPage)
				{
					nextButton.SetActive(true);
				}else{
					nextButton.SetActive(false);
				}

				CharacterStatisticsList = value.List;
			}
		}
	}
	
	public GameObject preButton;
	public GameObject nextButton;

	public void Clear()
	{
		RemoveReviewGrid();
		
		InitContent();
	}
	
	
	#region Business Layer Interface
	
	/// <summary>
	/// Joins the ids of the review grid's items with commas, so three items give "12,34,56".
	/// Children without a CharacterShowOnly are skipped, and an empty result shows a message
	/// instead of starting the review.
	/// </summary>
	public void StartReview()
	{
		string itemCids = string.Empty;
		foreach (Transform child in toReviewGrid.GetChildList()) {
			if(child.gameObject.GetComponent<CharacterShowOnly>()!=null)
			{
				string cid = child.gameObject.GetComponent<CharacterShowOnly>().Data;
				if(itemCids == string.Empty)
				{
					itemCids = cid;
				}else{
					itemCids += ","+cid;	
				}
			}
		}
		
		if(itemCids == string.Empty)
		{
			ShowMessage("至少选择一个字");
			return;
		}
		
		studyButtonContral.StartReviewStudy(itemCids);
	}
	
	/// <summary>
	/// Clears the learned grid, then adds one item per frame; yielding after each add spreads the
	/// prefab creation over several frames.
	/// </summary>
	IEnumerator ShowLearned ()
	{
		RemoveGrid ();
		
		foreach (CharacterStatistics characterStatistics in characterStatisticsList) {
			AddToGrid (characterStatistics);
			yield return null;
		}
	}
	
	private List<GameObject> getGridChilds ()
	{
		List<GameObject> ret = new List<GameObject> ();
		foreach (Transform child in grid.GetChildList()) {
			ret.Add (child.gameObject);
		}
		return ret;
	}
	
	/// <summary>
	/// DestroyImmediate removes the children right away, so Reposition lays out an empty grid in
	/// the same frame.
	/// </summary>
	private void RemoveGrid ()
	{
		foreach (Transform child in grid.GetChildList()) {
			DestroyImmediate (child.gameObject);
		}
		grid.Reposition ();
	}
	
	private void RemoveReviewGrid ()
	{
		foreach (Transform child in toReviewGrid.GetChildList()) {
			DestroyImmediate (child.gameObject);
		}
		toReviewGrid.Reposition ();
	}
	
	public int Sort {
		get {
			return sort;
		}
		// Any value other than 0 or 1 keeps the previous sortType but still queries again.
		set {
			sort = value;
			if (sort == 0) {
				sortType = "asc";
			} else if (sort == 1) {
				sortType = "desc";
			}
			InitContent ();
			
		}
	}
	
	
	/// <summary>
	/// Toggle on means ascending and off means descending; the page resets to 1 before the Sort
	/// setter queries.
	/// </summary>
	public void ChangeSort()
	{
		nowPage = 1;
		if(toggle.value)
		{
			Sort = 0;
		}else
		{
			Sort = 1;
		}
	}
	
	/// <summary>
	/// Skips any character already in the review grid, so a queued character does not appear in
	/// both grids when a page is reloaded.
	/// </summary>
	public void AddToGrid (CharacterStatistics characterStatistics)
	{
		
		foreach(Transform child in toReviewGrid.GetChildList())
		{
			if(child.gameObject.GetComponent<CharacterShowOnly>().Data == characterStatistics.Id)
			{
				return ;
			}
		}
		
		GameObject itemGO;
		
		itemGO = (GameObject)Instantiate (learnedItemPrefab);
		Util.initGameObjectTransform (itemGO, grid.gameObject);
		// Depth is raised above the grid's current deepest widget so the new item draws on top.
		Util.AddDepth(itemGO,Util.MaxDepth(grid.gameObject));
		
		itemGO.GetComponent<CharacterProficiencyShowItem> ().CharacterStatistics = characterStatistics;
		itemGO.GetComponent<CharacterProficiencyShowItem> ().InitMessageTarget (gameObject, "MoveToReview");
		
		grid.Reposition ();
		
	}
	
	/// <summary>
	/// Receives the clicked learned item. At ten review items the move is refused with a message.
	/// Otherwise a review item is built from the clicked item's id and statistics, the learned item
	/// is destroyed, and the new item is told to call MoveToLearend when it is clicked.
	/// </summary>
	void MoveToReview (GameObject go)
	{
		
		if(toReviewGrid.GetChildList().size>=10)
		{
			ShowMessage("最多添加10个字");
			return ;
		}
		
		GameObject itemGO;
		itemGO = (GameObject)Instantiate (toReviewItemPrefab);
		itemGO.GetComponent<CharacterShowOnly>().Data = go.GetComponent<CharacterProficiencyShowItem>().CharacterId;
		itemGO.GetComponent<CharacterShowOnly>().characterStatistics = go.GetComponent<CharacterProficiencyShowItem>().CharacterStatistics;
		
		Util.initGameObjectTransform (itemGO, toReviewGrid.gameObject);
		Util.AddDepth(itemGO,Util.MaxDepth(toReviewGrid.gameObject));
		
		
		
		
		// The source item is destroyed only after its data has been copied above.
		DestroyImmediate(go);
		
		itemGO.GetComponent<CharacterShowOnly> ().InitMessageTarget (gameObject, "MoveToLearend");
		
		toReviewGrid.Reposition ();
		grid.Reposition();
		ChangeButtonSprite();
	}
	
	void MoveToLearend (GameObject go)
	{
		// When the learned grid already holds ten items (a full page, since the page size is 10),
		// the review item is dropped without being recreated. Otherwise it becomes a learned item
		// again, using the statistics it carried.
		if (grid.GetChildList().size == 10) {
			DestroyImmediate(go);
		} else {
			GameObject itemGO;
			itemGO = (GameObject)Instantiate (learnedItemPrefab);
			itemGO.GetComponent<CharacterProficiencyShowItem> ().CharacterStatistics = go.GetComponent<CharacterShowOnly>().characterStatistics;
			
			Util.initGameObjectTransform (itemGO, grid.gameObject);
			Util.AddDepth(itemGO,Util.MaxDepth(grid.gameObject));
			
			
			DestroyImmediate(go);
			
			itemGO.GetComponent<CharacterProficiencyShowItem> ().InitMessageTarget (gameObject, "MoveToReview");
		}
		
		toReviewGrid.Reposition ();

		grid.Reposition ();
		
		ChangeButtonSprite();
	}
	
	/// <summary>
	/// The start button is greyed and its collider disabled while nothing is queued for review, so
	/// it cannot be pressed with an empty grid.
	/// </summary>
	void ChangeButtonSprite()
	{
		if(toReviewGrid.GetChildList().size == 0)
		{
			startButtonSprite.spriteName = "按钮背景-小3";
			startButtonSprite.GetComponent<BoxCollider>().enabled = false;
		}else
		{
			startButtonSprite.spriteName = "按钮背景-小2";
			startButtonSprite.GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	void OnEnable ()
	{
		nowPage = 1;
		toggle.value = true;
	}
	
	/// <summary>
	/// Total is a page count: with Total 3 and nowPage 3 the request is dropped. Nothing happens
	/// before the first result arrives.
	/// </summary>
	public void NextPage()
	{
		if(characterStatisticsWithPage == null)
		{
			return ;
		}
		if(nowPage+1>characterStatisticsWithPage.Total)
		{
			return ;
		}
		nowPage++;

		InitContent();
	}
	
	public void PrePage()
	{
		// Paging stops at page 1.
		if(nowPage-1<= 0)
		{
			return ;
		}
		nowPage--;
		InitContent();
	}
	
	/// <summary>
	/// Sends the student's full learned id list, comma-joined, together with the page, page size 10
	/// and sort order. gameObject and "InitContent" are passed to the query as the reply target. A
	/// non-null result returned at once is applied immediately; a UnityException is logged and the
	/// current display is kept.
	/// </summary>
	void InitContent ()
	{
		string learndCids = string.Empty;
		foreach (string cid in getStudentInfoManager().allLearnedList) {
			if(learndCids == string.Empty)
			{
				learndCids = cid;
			}else
			{
				learndCids += ","+cid;
			}
		}
		
		CharacterStatisticsWithPage csList = null;
		try {
				csList = remoteDataManager.QueryCharacterStatistcsPageByIds (getStudentInfoManager().Student.Sid,learndCids, nowPage, limit, sortType, gameObject, "InitContent");
		} catch (UnityException e) {
			Debug.Log(e.Message);
			this.CharacterStatisticsWithPage = null;
			return;
		}
		if (csList != null)
		{
			this.CharacterStatisticsWithPage = csList;
		}
		
		ChangeButtonSprite();
	}

	#endregion
	
}
