/*
 * Same paging and state tracking as the associate window, here for the structure study type and
 * driving a structure window. Data assignment builds page 1, each NowPage change rebuilds the grid
 * and clicks its first character, and clicks route back to ChangeCharacterState, which updates the
 * buttons and characterStateTable. Item depth comes from maxDepth, which is captured in Init on
 * every OnEnable, and that same call shows the window again each time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterStructureStudyWindow : InitDataBase {

	public CharacterStructureWindowContral window;
	public ShowObject showObject;
	public UIGrid grid;
	public GameObject itemPrefab;
	public GameObject prePrefab;
	public GameObject nextPrefab;
	/// <summary>
	/// Keyed by character Id; a new empty table is made on each Data assignment, so earlier
	/// progress is dropped.
	/// </summary>
	public Hashtable characterStateTable;
	public int nowPage=0;
	public int totalPage=0;
	/// <summary>
	/// Number of character buttons per page; the Pre and Next buttons are added on top of this
	/// count.
	/// </summary>
	public int showPerPage=5;
	/// <summary>
	/// Items built before the first OnEnable use the default of 0.
	/// </summary>
	public int maxDepth=0;
	public override List<Character> Data{
		get{
			return base.Data;
		}set{
			base.Data=value;
			Debug.Log(2);
			characterStateTable=new Hashtable();
			// For example 7 characters at 5 per page give ceil(1.4), which is 2 pages.
			totalPage=Mathf.CeilToInt(float.Parse(Data.Count.ToString())/float.Parse(showPerPage.ToString()));
			IsInit=true;
			// Setting the property instead of the field triggers InitGrid.
			NowPage=1;
		}
	}
	public int NowPage{
		get{
			return nowPage;
		}
		set{
			nowPage=value;
			Debug.Log(3);
			InitGrid(nowPage);
		}
	}
	
	public void Next()
	{
		// Stops at totalPage, so Next on the last page does nothing.
		if(nowPage+1<=totalPage){
		NowPage++;
		}
	}
	
	public void Pre()
	{
		if(nowPage-1>=0){
		NowPage--;
		}
	}
	
	void OnEnable()
	{
		// Runs on every enable, which refreshes maxDepth and shows the window each time.
		Init();
	}
	
	private void Init()
	{
		maxDepth=Util.MaxDepth(gameObject);
		Debug.Log(4);
		window=showObject.Show().GetComponent<CharacterStructureWindowContral>();
	}
	
	CharacterStudyButtonContral.State getCharacterState(Character character)
	{
		// An unknown character or a missing table falls back to unStudy; an entry of 1 reads as
		// learned, and any other entry is cast to State.
		if(characterStateTable!=null&&characterStateTable[character.Id]!=null)
		{
			if((int)characterStateTable[character.Id]==1)
			{
				return CharacterStudyButtonContral.State.learned;
			}else{
				return (CharacterStudyButtonContral.State)(int)characterStateTable[character.Id];
			}
		}
		return CharacterStudyButtonContral.State.unStudy;
	}
	
	private void RemoveGrid()
	{
		foreach(Transform t in grid.GetChildList())
		{
			// Immediate destruction keeps the old buttons out of the child list before ShowFirst
			// indexes it.
			DestroyImmediate(t.gameObject);
		}
		grid.Reposition();
	}
	
	private GameObject AddToGrid(Character character)
	{
		GameObject item=(GameObject)GameObject.Instantiate(itemPrefab);
		item.initGameObjectTransform(grid.gameObject);
		item.AddDepth(maxDepth);
		item.GetComponent<CharacterStudyButtonContral>().Data=character;
		item.GetComponent<CharacterStudyButtonContral>().studyType=CharacterStudyButtonContral.StudyType.Structure;
		item.GetComponent<CharacterStudyButtonContral>().CharacterState=getCharacterState(character);
		item.GetComponent<CharacterStudyButtonContral>().eventReciver=gameObject;
		// Ties the button's callback to ChangeCharacterState on this object by name.
		item.GetComponent<CharacterStudyButtonContral>().loadFinishEvent="ChangeCharacterState";
		return item;
	}
	
	private void AddPre()
	{
		GameObject item=(GameObject)GameObject.Instantiate(prePrefab);
		item.initGameObjectTransform(grid.gameObject);
		item.AddDepth(maxDepth);
		item.GetComponent<UIButton>().onClick.Add(new EventDelegate(this,"Pre"));
	}
	
	private void AddNext()
	{
		GameObject item=(GameObject)GameObject.Instantiate(nextPrefab);
		item.initGameObjectTransform(grid.gameObject);
		item.AddDepth(maxDepth);
		item.GetComponent<UIButton>().onClick.Add(new EventDelegate(this,"Next"));
	}
	
	private void InitGrid(int page)
	{
		// Page 2 of 7 characters gives first 5 and last 9 clamped to 6, so the grid holds Pre plus
		// two characters and no Next.
		int first=(page-1)*showPerPage;
		int last=page*showPerPage-1;
		if(last>Data.Count-1)
		{
			last=Data.Count-1;
		}
		
		bool hadPre=false;
		bool hadNext=false;
		if(last<Data.Count-1)
		{
			hadNext=true;
		}
		if(first>0)
		{
			hadPre=true;
		}
		
		RemoveGrid();
		
		if(hadPre)
		{
			AddPre();
		}
		
		for(int i=first;i<=last;i++)
		{
			AddToGrid(Data[i]);
		}
		
		if(hadNext)
		{
			AddNext();
		}
		// Skips the simulated click when the page has no characters, for example when Data is
		// empty.
		if(first<=last)
			ShowFirst(hadPre);
	}
	
	/// <summary>
	/// Skips past the Pre button at index 0 when there is one so that a character button receives
	/// the click.
	/// </summary>
	private void ShowFirst(bool hasPre)
	{
		if(hasPre)
		{
			grid.GetChild(1).gameObject.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		}else{
			grid.GetChild(0).gameObject.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Shows the clicked character in the window, then walks the grid, marking it studying,
	/// demoting the previously studying button to learned, keeping learned ones and setting the
	/// rest to unStudy, writing each result into characterStateTable. Buttons for Pre and Next fail
	/// the component check and are left alone.
	/// </summary>
	private void ChangeCharacterState(CharacterStudyButtonContral param)
	{
		window.Character=param.Data;
		processContralBase.StepFinish();
		foreach(Transform item in grid.GetChildList())
		{
			CharacterStudyButtonContral btn=item.gameObject.GetComponent<CharacterStudyButtonContral>();
			if(btn!=null)
			{
				if(btn.Data.Id==param.Data.Id)
				{
					btn.CharacterState=CharacterStudyButtonContral.State.studying;
					if(characterStateTable[btn.Data.Id]==null)
					{
						characterStateTable.Add(btn.Data.Id,CharacterStudyButtonContral.State.studying);
					}else{
						characterStateTable[btn.Data.Id]=CharacterStudyButtonContral.State.studying;
					}
				}else if(btn.CharacterState==CharacterStudyButtonContral.State.studying)
				{
					btn.CharacterState=CharacterStudyButtonContral.State.learned;
					if(characterStateTable[btn.Data.Id]==null)
					{
						characterStateTable.Add(btn.Data.Id,CharacterStudyButtonContral.State.learned);
					}else{
						characterStateTable[btn.Data.Id]=CharacterStudyButtonContral.State.learned;
					}
				}else if(btn.CharacterState==CharacterStudyButtonContral.State.learned)
				{
					btn.CharacterState=CharacterStudyButtonContral.State.learned;
					if(characterStateTable[btn.Data.Id]==null)
					{
						characterStateTable.Add(btn.Data.Id,CharacterStudyButtonContral.State.learned);
					}else{
						characterStateTable[btn.Data.Id]=CharacterStudyButtonContral.State.learned;
					}
				}else{
					btn.CharacterState=CharacterStudyButtonContral.State.unStudy;
					if(characterStateTable[btn.Data.Id]==null)
					{
						characterStateTable.Add(btn.Data.Id,CharacterStudyButtonContral.State.unStudy);
					}else{
						characterStateTable[btn.Data.Id]=CharacterStudyButtonContral.State.unStudy;
					}
				}
			}
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
