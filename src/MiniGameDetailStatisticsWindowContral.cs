/*
 * Lists per-game ability statistics in a scrolling grid, sorted by a mode chosen from a toggle
 * group. Assigning AbilityList raises countTotal and timeTotal to the largest GameCount and
 * GameTime, rebuilds the grid with those totals for every row, and scrolls back to the start.
 * Changing Sort reassigns the list sorted by Util.sortAbilityList.
 */
using UnityEngine;
using System.Collections.Generic;
public class MiniGameDetailStatisticsWindowContral : GlobalBase {
	public UIGrid grid;
	public GameObject itemPrefab;
	private List<AbilityStatistics> abilityList;
	public int sort = -1;
	/// <summary>
	/// These defaults only grow; a later list with smaller values never lowers them.
	/// </summary>
	public float countTotal = 20f;
	public float timeTotal = 3600f;

	public int Sort {
		get {
			return sort;
		}
		set {
			sort = value;
			if(abilityList!=null && abilityList.Count > 0) {
				AbilityList = Util.sortAbilityList(abilityList,sort);
			}
		}
	}
	public List<AbilityStatistics> AbilityList {
		get {
			return abilityList;
		}
		set {
			abilityList = value;

			// The first assignment with sort -1 sets Sort to 0, which reassigns the sorted list
			// and builds the grid; this call then rebuilds it from that same sorted list.
			if (sort < 0) {
				Sort = 0;
			}
			RemoveGrid();
			foreach(AbilityStatistics ast in abilityList) {
				if(ast.GameCount > int.Parse(countTotal.ToString())) {
					countTotal = float.Parse(ast.GameCount.ToString());
				}
				if(ast.GameTime > timeTotal) {
					timeTotal = ast.GameTime;
				}
			}
			foreach(AbilityStatistics ast in abilityList) {
				AddToGrid(ast);
			}
			GetComponentInChildren<UIScrollBar>().value = 0f;
			GetComponentInChildren<UIScrollBar>().ForceUpdate();
			GetComponentInChildren<UIScrollView>().OnScrollBar();
			GetComponentInChildren<UIScrollView>().UpdatePosition();
		}
	}
	public void ChangeSort() {
		// The active toggle's name in group 66 must be an integer sort mode.
		if(UIToggle.GetActiveToggle(66) != null && UIToggle.GetActiveToggle(66).name != string.Empty) {
			Sort = int.Parse(UIToggle.GetActiveToggle(66).name);
		}
	}
	private void RemoveGrid() {
		foreach(Transform child in grid.GetChildList()){
			Object.DestroyImmediate(child.gameObject);
		}
		grid.Reposition();
	}
	public void AddToGrid(AbilityStatistics data) {
		GameObject go = (GameObject)Object.Instantiate(itemPrefab);
		Util.initGameObjectTransform(go,grid.gameObject);
		Util.AddDepth(go,Util.MaxDepth(grid.gameObject));
		go.GetComponent<gameStatisticsItemContral>().TimeTotal = timeTotal;
		go.GetComponent<gameStatisticsItemContral>().CountTotal = countTotal;
		go.GetComponent<gameStatisticsItemContral>().AccuracyTotal = 100f;
		go.GetComponent<gameStatisticsItemContral>().AbilityStatistics = data;
	}

	void OnEnable(){
	}
	private void GetContent() {
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
