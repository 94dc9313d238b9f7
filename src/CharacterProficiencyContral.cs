/*
 * Shows one page of statistics for the student's learned characters in a grid, with page buttons
 * and an ascending or descending toggle. InitContent joins the learned ids and asks
 * remoteDataManager for page nowPage, 15 rows, in the current sort order, then assigns the reply
 * to CharacterStatisticsWithPage. That setter copies the page counters, refreshes the label and
 * buttons through SetPage, then assigns the list, whose setter clears and refills the grid. Sort
 * changes, NextPage and PrePage only adjust state and call InitContent again.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;
public class CharacterProficiencyContral : GlobalBase {
	public RemoteDataManager remoteDataManager;
	public UIGrid grid;
	public GameObject itemPrefab;
	public UILabel pageLabel;
	public GameObject nextButton;
	public GameObject preButton;
	private int nowPage;
	private int totalPage;
	public UIToggle toggle;
	private List<CharacterStatistics> characterStatisticsList;
	private CharacterStatisticsWithPage characterStatisticsWithPage;
	public CharacterStatisticsWithPage CharacterStatisticsWithPage {
		get {
			return characterStatisticsWithPage;
		}
		set {
			// A null page is ignored, so the catch in InitContent leaves the previous page and
			// grid in place.
			if(value!=null) {
				characterStatisticsWithPage = value;
				totalPage = value.Total;
				nowPage = value.Page;
				SetPage(nowPage,totalPage);
				CharacterStatisticsList = value.List;			
			}
		}
	}
	public int sort = -1;
	private int limit = 15;
	private string sortType = "asc";
	void OnEnable() {
		nowPage = 1;
		InitContent();
	}
	public int Sort {
		get {
			return sort;
		}
		set {
			sort = value;
			// Values other than 0 and 1 keep the previous sortType but still re-query.
			if(sort == 0) {
				sortType = "asc";
			}else if(sort ==1) {
				sortType = "desc";
			}
			InitContent();
		}
	}
	private void SetPage(int page,int total) {
		pageLabel.text = page.ToString() + "/" + total.ToString();
		// A single page hides both buttons; otherwise each button shows only when a step that way
		// exists, e.g. page 1 of 3 shows next only.
		if(total == 1) {
			nextButton.SetActive(false);
			preButton.SetActive(false);
		}else {
			if (page > 1) {
				preButton.SetActive(true);
			}else {
				preButton.SetActive(false);
			}
			if (page < total) {
				nextButton.SetActive(true);
			}else {
				nextButton.SetActive(false);
			}
		}
	}
	public List<CharacterStatistics> CharacterStatisticsList {
		get {
			return characterStatisticsList;
		}
		set {
			characterStatisticsList = value;

			// When the first list arrives with sort still -1, setting Sort to 0 issues another
			// query before this grid is built.
			if (sort < 0) {
				Sort = 0;
			}
			RemoveGrid();
			foreach(CharacterStatistics cs in characterStatisticsList) {
				AddToGrid(cs);
			}
		}
	}
	public void ChangeSort() {
		if(toggle.value) {
			Sort = 0;
		}else {
			Sort = 1;
		}
	}
	private void RemoveGrid() {
		foreach(Transform child in grid.GetChildList()){
			// DestroyImmediate removes children at once, so Reposition and the new items never
			// meet the old ones.
			Object.DestroyImmediate(child.gameObject);
		}
		grid.Reposition();
	}
	public void AddToGrid(CharacterStatistics data) {
		GameObject go = (GameObject)Object.Instantiate(itemPrefab);
		Util.initGameObjectTransform(go,grid.gameObject);
		Util.AddDepth(go,Util.MaxDepth(grid.gameObject));
		go.GetComponent<CharacterProficiencyShowItem>().CharacterStatistics = data;
	}
	public void NextPage() {
		if(characterStatisticsWithPage == null){
			return;
		}
		if(nowPage+1 > characterStatisticsWithPage.Total) {
			return;
		}
		nowPage ++;
		InitContent();
	}
	public void PrePage() {
		if(nowPage-1 <= 0) {
			return;
		}
		nowPage --;
		InitContent();
	}
	private void InitContent() {
		string ids = string.Empty;
		// Builds a comma-separated string, e.g. a, b, c gives "a,b,c"; no learned characters gives
		// an empty string.
		foreach(string cId in getStudentInfoManager().allLearnedList) {
			if(ids == string.Empty) {
				ids = cId;
			}else {
				ids = ids + "," + cId;
			}
		}
		CharacterStatisticsWithPage csp = null;
		try{
			csp = remoteDataManager.QueryCharacterStatistcsPageByIds(getStudentInfoManager().Student.Sid,ids,nowPage,limit,sortType,gameObject,"InitContent");
		}catch(UnityException e) {
			Debug.Log(e.Message);
			CharacterStatisticsWithPage = null;
			return;
		}
		if(csp!=null){
			CharacterStatisticsWithPage = csp;
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
