/*
 * Pages through a book's dictionary characters, fifteen per page, and lets the student change
 * their study states before submitting them in one request. ShowPage queries remoteDataManager. A
 * result set on NowDictCharacterWithPage updates the paging buttons and label and rebuilds the
 * grid with DictCharacterConfigButtonContral items. Those items record proposed states in
 * changedTable, which persists across pages, and Sumbit sends the table to the server. On destroy,
 * the current page is pushed back to dictWindow.
 */
using UnityEngine;
using System.Collections;

public class DictConfigWindowContral : GlobalBase {
	public UIGrid grid;
	public GameObject itemPrefab;
	public UILabel nowPageLabel;
	public RemoteDataManager remoteDataManager;
	
	/// <summary>
	/// Maps a character id to its proposed state code; the table is created on the first change and
	/// kept while paging.
	/// </summary>
	public Hashtable changedTable;
	
	public DictWindowContral dictWindow;
	
	public DataRequestBase dataRequestBase;
	
	private string nowBookId;
	
	
	private DictCharacterWithPage nowDictCharacterWithPage;

	//这个页有几条字符
	private int pageLimit = 15;
	
	public DictCharacterWithPage NowDictCharacterWithPage {
		get {
			return nowDictCharacterWithPage;
		} 
		// Example: Page 2 of Total 2 shows the previous button, hides next and sets the label to
		// "2/2".
		set {
			nowDictCharacterWithPage = value;
			totalPage = nowDictCharacterWithPage.Total;
			nowPage = nowDictCharacterWithPage.Page;
			
			if(nowPage == 1)
			{
				preButton.SetActive(false);
			}
			if(totalPage == 1)
			{
				nextButton.SetActive(false);
			}
			if(nowPage>1)
			{
				preButton.SetActive(true);
			}
			if(nowPage<totalPage)
			{
				nextButton.SetActive(true);
			}else{
				nextButton.SetActive(false);
			}
			
			SetPage(nowPage,totalPage);

			ShowContent(nowDictCharacterWithPage.DictCharacterList);
		}
	}

	public string NowBookId {
		get {
			return nowBookId;
		}
		set {
			nowBookId = value;
		}
	}
	
	
	

	/// <summary>
	/// Deepest widget depth in the emptied grid, read in RemoveGrid and added to each new item's
	/// depth.
	/// </summary>
	private int maxDepth;
	
	/// <summary>
	/// Setting NowPage runs a new query at once.
	/// </summary>
	public int NowPage {
		get {
			return nowPage;
		}
		set {
			nowPage = value;
			ShowPage();
		}
	}
	
	public GameObject preButton;
	public GameObject nextButton;
	
	private int totalPage;
	private int nowPage;
	
	private void SetPage(int page,int total)
	{
		nowPageLabel.text = page.ToString() +"/"+total.ToString();
	}

	void Start ()
	{
	}

	void Update ()
	{
	
	}
	
	void OnEnable ()
	{
		
	}
	
	void OnDestroy()
	{
		// Hands the page back to dictWindow and calls its ShowPage, so it reloads the page the
		// user ended on.
		dictWindow.NowPage = nowPage;
		dictWindow.ShowPage();
	}
	
	public void NextPage()
	{
		if(nowDictCharacterWithPage == null)
		{
			return ;
		}
		if(nowPage+1>nowDictCharacterWithPage.Total)
		{
			return ;
		}
		nowPage++;
		ShowPage();
	}
	
	public void PrePage()
	{
		if(nowPage-1<= 0)
		{
			return ;
		}
		nowPage--;
		ShowPage();
	}
	
	private void RemoveGrid ()
	{
		foreach (Transform child in grid.GetChildList()) {
			DestroyImmediate (child.gameObject);
		}
		grid.Reposition ();
		
		maxDepth = Util.MaxDepth(grid.gameObject);
	}
	
	/// <summary>
	/// A pending change for the character wins over the student's lists, so revisiting a page shows
	/// edits not yet submitted. Otherwise learning gives "2", learned "1", rejected "4" and
	/// anything else "3". Setting State also draws the background.
	/// </summary>
	private void AddToGrid(DictCharacter dictCharacter)
	{
		GameObject itemGo = (GameObject)Instantiate(itemPrefab);
		Util.initGameObjectTransform(itemGo,grid.gameObject);
		Util.AddDepth(itemGo,maxDepth);
		
		string state = GetCharacterState(dictCharacter.Id);
		if(state == null)
		{
			if (getStudentInfoManager().learningList.Find (delegate(string id) { return id.Equals (dictCharacter.Id); }) != null) {
				state = "2";
			} else if (getStudentInfoManager().learnedList.Find (delegate(string id) { return id.Equals (dictCharacter.Id); }) != null) {
				state = "1";
			} else if (getStudentInfoManager().rejectList.Find (delegate(string id) { return id.Equals (dictCharacter.Id); }) != null) {
				state = "4";
			} else {
				state = "3";
			}	
		}
		
		


		itemGo.GetComponent<DictCharacterConfigButtonContral>().DictCharacter = dictCharacter;
		itemGo.GetComponent<DictCharacterConfigButtonContral>().State = state;
		itemGo.GetComponent<DictCharacterConfigButtonContral>().configWindow = this;

	}

	private void ShowContent(System.Collections.Generic.List<DictCharacter> dictCharacters)
	{
		RemoveGrid();
		foreach (DictCharacter dictCharacter in dictCharacters) {
			AddToGrid(dictCharacter);
			grid.Reposition ();
		}
	}
	
	/// <summary>
	/// Passes gameObject and "ShowPage" as the reply target. A result returned at once is applied;
	/// a UnityException is logged and the label shows 0/0.
	/// </summary>
	public void ShowPage()
	{
		DictCharacterWithPage dcWithPage = null;
		try {
				dcWithPage = remoteDataManager.QueryDictCharacterList (nowBookId,nowPage,pageLimit, gameObject, "ShowPage");
				
		} catch (UnityException e) {
			Debug.Log(e.Message);
			SetPage(0,0);
			return;
		}
		
		
		
		if (dcWithPage != null)
		{
			NowDictCharacterWithPage = dcWithPage;
		}
	}
	
	public void AddToUpdate(string cid,string state)
	{
		if(changedTable == null)
		{
			changedTable = new Hashtable();	
		}
		
		changedTable[cid] = state;
	}
	
	public void RemoveUpdate(string cid)
	{
		changedTable.Remove(cid);
	}
	
	/// <summary>
	/// A Hashtable returns null for a missing key, so null means there is no pending change.
	/// </summary>
	string GetCharacterState(string cid)
	{
		if(changedTable == null)
		{
			return null;
		}
		if (changedTable [cid] != null) {
			
			return changedTable [cid] as string;
		} else {	
			return null;
		}
		
	}
	
	/// <summary>
	/// Non-VIP students submit nothing, and the window stays open. Ids and states are joined with |
	/// in one pass over the table so their positions pair up: {a:"3", b:"4"} becomes cid "a|b" and
	/// characterState "3|4", in the table's enumeration order. An empty table closes the window
	/// without a request.
	/// </summary>
	public void Sumbit ()
	{
		
		
		if (!getStudentInfoManager ().IsVIP) {
			return;
		}
		
		if (changedTable == null) {
			GetComponent<WindowBase> ().Close ();
			return;
		}

		string cids = string.Empty;
		string states = string.Empty;
		foreach (DictionaryEntry entry in changedTable) {
			if(cids == string.Empty)
			{
				cids+=(string)entry.Key;	
			}else
			{
				cids+="|"+(string)entry.Key;
			}
			
			if(states == string.Empty)
			{
				states+=(string)entry.Value;	
			}else
			{
				states+="|"+(string)entry.Value;
			}
		}
		
		if(cids==string.Empty)
		{
			GetComponent<WindowBase>().Close();
			return ;
		}
		
		Hashtable paramer = new Hashtable ();

		paramer.Add ("method", "setCharacterState");
		paramer.Add ("callBack", "SumbitCallBack");
		paramer.Add ("sid", getStudentInfoManager().Student.Sid);
		paramer.Add ("cid", cids);
		paramer.Add ("characterState", states);
		// The reply goes to SumbitCallBack, named in the callBack entry.
		dataRequestBase.PostToServer<CharacterAmount> (gameObject, paramer, DataRequestBase.ServerType.API, true);
	}
	
	
	/// <summary>
	/// On code "1", stores the returned CharacterAmount on the student manager and closes with a
	/// success message; otherwise shows the server error and closes.
	/// </summary>
	void SumbitCallBack (Hashtable ret)
	{
		ServerMessage message = ret ["message"] as ServerMessage;
		if (message.Code.Equals ("1")) {
			CharacterAmount ca = ret ["info"] as CharacterAmount;
			getStudentInfoManager().CharacterAmount = ca;
			
			GetComponent<WindowBase>().Close();
			
			ShowMessage("保存成功");
			
		} else {
			ShowError (message.Message);
			GetComponent<WindowBase>().Close();
			return ;
		}
		
	}
}
