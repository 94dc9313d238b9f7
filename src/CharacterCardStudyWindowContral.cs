/*
 * Splits a character list into pages of study buttons in a grid, with optional previous and next
 * buttons, and tracks each character's study state. Setting Data picks the page size, clears saved
 * states, builds page 1 and signals the process controller once it exists. Each page build
 * destroys the grid's children, adds the items and sends OnClick to the first character. Items
 * report back through ChangeCharacterState, which shows the character in the card window, updates
 * every visible item's state and saves it in characterStateTable so states survive page changes.
 */
using UnityEngine;
using System.Collections;

public class CharacterCardStudyWindowContral : InitDataBase {
	public CharacterWindowBase cardWindow;
	public ShowObject showObject;
	
	public UIGrid grid;
	public GameObject itemPrefab;
	public GameObject prePrefab;
	public GameObject nextPrefab;
	
	
	/// <summary>
	/// Maps a character Id to a saved State, and is recreated empty whenever Data is set.
	/// </summary>
	public Hashtable characterStateTable;
	
	public int nowPage;
	public int totalPage;
	/// <summary>
	/// Becomes 6 when Data has at most six entries, and 5 otherwise.
	/// </summary>
	public int showPerPage = 5;
	
	public override System.Collections.Generic.List<Character> Data{
		get{
			return base.Data;
		}
		set{
			// Stores the list first because every line below reads Data.
			base.Data = value;
			if(Data.Count <= 6 ){
				showPerPage = 6;
			}else{
				showPerPage = 5;
			}
			characterStateTable = new Hashtable();
			// Example: 12 characters give showPerPage 5 and totalPage ceil(12/5) = 3, while 6
			// characters give one page of 6.
			totalPage = Mathf.CeilToInt(float.Parse(Data.Count.ToString())/ float.Parse(showPerPage.ToString()));
			IsInit = true;
			// Setting NowPage rebuilds the grid for page 1.
			NowPage = 1;
			StartCoroutine("showNextCoroutine");
		}
	}
	
	IEnumerator showNextCoroutine(){
		// Polls once per frame until processContralBase is assigned, then reports this step as
		// finished.
		while(processContralBase == null){
			yield return null;
		}
		processContralBase.StepFinish();
	}
	
	
	public int NowPage{
		set{
			nowPage = value;
			// Each assignment rebuilds the grid, even when the page number is unchanged.
			InitGrid(nowPage);
		}
		get{
			return nowPage;
		}
	}
	
	public void Next(){
		if(nowPage + 1 <= totalPage )
			NowPage++;	
	}
	
	public void Pre(){
		if( nowPage - 1 >= 0 ) {
			NowPage--;
		}
	}
	
	void OnEnable(){
		if(cardWindow == null)
			Init();
	}
	
	void Init(){
		cardWindow = showObject.Show().GetComponent<CharacterWindowBase>();
	}

	CharacterStudyButtonContral.State getCharacterState( Character character){
		// A saved value of 1 reads as learned, any other saved value is cast back to State, and
		// Ids with no entry count as unStudy.
		if(characterStateTable != null && characterStateTable[character.Id] != null ) {
			if((int)characterStateTable[character.Id] == 1)
				return CharacterStudyButtonContral.State.learned;
			else
				return (CharacterStudyButtonContral.State)(int)characterStateTable[character.Id];
		}
		return CharacterStudyButtonContral.State.unStudy;
	}
	
	void RemoveGrid(){
		foreach (Transform iteam in grid.GetChildList()) {
			// DestroyImmediate removes old items at once, so they are gone before the new page is
			// added and repositioned.
			GameObject.DestroyImmediate(iteam.gameObject);
		}
		grid.Reposition();
	}
	
	GameObject AddToGrid(Character character){
		GameObject newItem = GameObject.Instantiate(itemPrefab) as GameObject;
		Util.initGameObjectTransform(newItem,grid.gameObject);
		Util.AddDepth(newItem,Util.MaxDepth(gameObject));
		newItem.GetComponent<CharacterStudyButtonContral>().Data = character;
		newItem.GetComponent<CharacterStudyButtonContral>().CharacterState = getCharacterState(character);
		// The item calls back into this object through ChangeCharacterState.
		newItem.GetComponent<CharacterStudyButtonContral>().eventReciver = gameObject;
		newItem.GetComponent<CharacterStudyButtonContral>().loadFinishEvent = "ChangeCharacterState";
		return newItem;
	}
	
	void AddPre(){
		GameObject pre = GameObject.Instantiate(prePrefab) as GameObject;
		Util.initGameObjectTransform(pre,grid.gameObject);
		Util.AddDepth(pre,Util.MaxDepth(gameObject));
		pre.GetComponent<UIButton>().onClick.Add(new EventDelegate(this,"Pre"));
	}
	
	void AddNext(){
		GameObject next = GameObject.Instantiate(nextPrefab) as GameObject;
		Util.initGameObjectTransform(next,grid.gameObject);
		Util.AddDepth(next,Util.MaxDepth(gameObject));
		next.GetComponent<UIButton>().onClick.Add(new EventDelegate(this,"Next"));
	}
	
	void InitGrid(int page ) {
		// Example with 12 characters: page 2 covers indexes 5 to 9 and gets both buttons, and page
		// 3 covers 10 to 14, clamped to 11, with only a previous button.
		int beginIndex = (page - 1 ) * showPerPage ;
		int endIndex = page * showPerPage - 1;
		if(endIndex > Data.Count - 1 ) 
			endIndex = Data.Count - 1;
		bool hasPre = false;
		bool hasNext = false;
		if(endIndex < Data.Count - 1 ){
			hasNext = true;
		}
		if(beginIndex > 0 ) {
			hasPre = true;
		}
		
		RemoveGrid();
		if(hasPre)
			AddPre();
		for( int i = beginIndex ; i <= endIndex ; i++){
			AddToGrid(Data[i]);
		}
		if(hasNext){
			AddNext();
		}
		// This is skipped when the page holds no characters, so an empty grid is never clicked.
		if(beginIndex <= endIndex)
			ShowFirst(hasPre);
	}
	
	void ShowFirst(bool hasPre){
		if(hasPre){
			// When the previous button is present it is child 0, so the first character sits at
			// index 1.
			grid.GetChild(1).gameObject.SendMessage("OnClick",SendMessageOptions.RequireReceiver);
		}else{
			grid.GetChild(0).gameObject.SendMessage("OnClick",SendMessageOptions.RequireReceiver);
		}
	}
	
	void ChangeCharacterState(CharacterStudyButtonContral param){
		cardWindow.Character = param.Data;
		// Selecting the last character in Data also reports the step as finished.
		if(param.Data.Id == Data[Data.Count -1 ].Id){
			processContralBase.StepFinish();
		}
		foreach (Transform child in grid.GetChildList()) {
			CharacterStudyButtonContral button = child.gameObject.GetComponent<CharacterStudyButtonContral>();
			if(button != null ){
				// The selected item becomes studying, the one that was studying becomes learned,
				// learned items stay learned and all others reset to unStudy, and each result is
				// saved in characterStateTable.
				if(button.Data.Id == param.Data.Id){
					button.CharacterState = CharacterStudyButtonContral.State.studying;
					if(characterStateTable[button.Data.Id] == null)
						characterStateTable.Add(button.Data.Id,CharacterStudyButtonContral.State.studying);
					else
						characterStateTable[button.Data.Id] = CharacterStudyButtonContral.State.studying;
					continue;
				}
				if(button.CharacterState == CharacterStudyButtonContral.State.studying  ){
					button.CharacterState = CharacterStudyButtonContral.State.learned;
					if(characterStateTable[button.Data.Id] == null)
						characterStateTable.Add(button.Data.Id,CharacterStudyButtonContral.State.learned);
					else
						characterStateTable[button.Data.Id] = CharacterStudyButtonContral.State.learned;
					continue;
				}
				
				if(button.CharacterState == CharacterStudyButtonContral.State.learned){
					button.CharacterState = CharacterStudyButtonContral.State.learned;
					if(characterStateTable[button.Data.Id] == null)
						characterStateTable.Add(button.Data.Id,CharacterStudyButtonContral.State.learned);
					else
						characterStateTable[button.Data.Id] = CharacterStudyButtonContral.State.learned;
					continue;
				}
				
				button.CharacterState = CharacterStudyButtonContral.State.unStudy;
				if(characterStateTable[button.Data.Id] == null)
					characterStateTable.Add(button.Data.Id,CharacterStudyButtonContral.State.unStudy);
				else
					characterStateTable[button.Data.Id] = CharacterStudyButtonContral.State.unStudy;
				
				
			}
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
