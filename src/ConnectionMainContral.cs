/*
 * Runs a matching mini-game in which the player links items from two grids. After the question
 * list loads from the asset bundle, each step shuffles the question's items, places up to four
 * first-group items in grid1 and their same-type partners in grid2, and wires every item to call
 * AddToCheck here. A first tap selects an item and limits which colliders are active. A second tap
 * draws an animated line with lineTool, marks both items as checked, and records the pair as right
 * or wrong. Once four lines exist, Right runs if every item is right; otherwise Wrong removes the
 * wrong lines and frees those items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SimpleSQL;

public class ConnectionMainContral : GameBaseContral
{
	public ConnectionQuestion nowQuestion;
	public List<ConnectionQuestion> questionList;

	public UIGrid grid1;
	public UIGrid grid2;
	public UILabel desLabel;
	public GameObject itemPrefab;
	/// <summary>
	/// First item of the pair being formed; null while nothing is selected.
	/// </summary>
	public ConnectionItem nowCheckItem;

	public LineTool lineTool;
	/// <summary>
	/// Positions in lineTool.lines of lines joining items of different type; Wrong removes these
	/// lines and then resets the list.
	/// </summary>
	public List<int> wrongLineIndexs;



	// Use this for initialization
	void OnEnable ()
	{
		InitContent ();

		type=MiniGameMainContral.Type.Connection;

		base.OnEnable ();
	}

	public void AddToCheck (GameObject go)
	{
		if (nowCheckItem == null) {
			nowCheckItem = go.GetComponent<ConnectionItem> ();

			// In both grids, colliders stay on for items of another group or with the same sprite
			// (including the selected item) and go off for the rest of its group, so the second
			// tap cannot pick a sibling.
			foreach (Transform t in grid1.GetChildList()) {
				ConnectionItem ci = t.gameObject.GetComponent<ConnectionItem> ();
				if ((!nowCheckItem.group.group.Equals (ci.group.group)) || (nowCheckItem.group.sprite).Equals (ci.group.sprite)) {
					t.gameObject.GetComponent<BoxCollider> ().enabled = true;
				} else {
					t.gameObject.GetComponent<BoxCollider> ().enabled = false;
				}
			}

			foreach (Transform t in grid2.GetChildList()) {
				ConnectionItem ci = t.gameObject.GetComponent<ConnectionItem> ();
				if ((!nowCheckItem.group.group.Equals (ci.group.group)) || (nowCheckItem.group.sprite).Equals (ci.group.sprite)) {
					t.gameObject.GetComponent<BoxCollider> ().enabled = true;
				} else {
					t.gameObject.GetComponent<BoxCollider> ().enabled = false;
				}
			}
		} else {
			ConnectionItem ci = go.GetComponent<ConnectionItem> ();

			// Tapping an item with the same sprite name, such as the selected one again, cancels
			// the selection and restores the colliders.
			if (nowCheckItem.group.sprite.name.Equals (ci.group.sprite.name)) {
				nowCheckItem.gameObject.GetComponent<UIToggle> ().value = false;
				nowCheckItem = null;
				enableCollider ();
				return;
			}

			Camera nowCamera = GameObject.FindGameObjectWithTag ("MainCamera").camera;

			// Half the selected item's bounds, halved again below, so each line end moves a
			// quarter of the bounds toward the other item.
			float showHeight = nowCheckItem.gameObject.GetComponent<BoxCollider> ().collider.bounds.size.y / 2;
			float showWidth = nowCheckItem.gameObject.GetComponent<BoxCollider> ().collider.bounds.size.x / 2;

			// A shared x gives a purely vertical offset; otherwise the signs depend on which side
			// go lies and whether it is lower. For example, with bounds 0.4 by 0.2 and go
			// lower-right, showWidth is 0.1 and showHeight 0.05, so the line runs from (x+0.1,
			// y-0.05) to (gx-0.1, gy+0.05).
			if (go.transform.localPosition.x == nowCheckItem.gameObject.transform.localPosition.x) {
				showWidth = 0;
				if (go.transform.position.y < nowCheckItem.gameObject.transform.position.y) {
					showHeight /= 2;
				} else {
					showHeight = -showHeight / 2;
				}
			} else {	
				if (go.transform.position.y < nowCheckItem.gameObject.transform.position.y) {
					if (go.transform.localPosition.x > nowCheckItem.gameObject.transform.localPosition.x) {
						showWidth /= 2;
						showHeight /= 2;
					} else {
						showWidth = -showWidth / 2;
						showHeight /= 2;
					}
				} else {
					if (go.transform.localPosition.x > nowCheckItem.gameObject.transform.localPosition.x) {
						showWidth /= 2;
						showHeight = -showHeight / 2;
					} else {
						showWidth = -showWidth / 2;
						showHeight = -showHeight / 2;
					}
				}
			}

			Vector3 tv3From = new Vector3 (nowCheckItem.gameObject.transform.position.x + showWidth, 
			                              nowCheckItem.gameObject.transform.position.y - showHeight,
			                              0);
			Vector3 tv3To = new Vector3 (go.transform.position.x - showWidth,
			                            go.transform.position.y + showHeight,
			                            0);
			// Both ends are converted to screen points through the camera tagged MainCamera before
			// drawing.
			Vector2 v2from = new Vector2 (nowCamera.WorldToScreenPoint (tv3From).x, 
			                            nowCamera.WorldToScreenPoint (tv3From).y);
			Vector2 v2to = new Vector2 (nowCamera.WorldToScreenPoint (tv3To).x,
			                            nowCamera.WorldToScreenPoint (tv3To).y);

			lineTool.Draw (v2from,v2to);

			nowCheckItem.isCheck = true;
			ci.isCheck = true;

			// Pairs of equal type are correct, and both items are locked by turning off their
			// colliders.
			if (nowCheckItem.group.type.Equals (ci.group.type)) {
				nowCheckItem.isRight = true;
				ci.isRight = true;

				ci.gameObject.GetComponent<BoxCollider> ().enabled = false;
				nowCheckItem.gameObject.GetComponent<BoxCollider> ().enabled = false;
			} else {
				// DrawAnim adds its line before its first yield, so the newest line is already
				// last in the list here.
				addLineIndex (lineTool.lines.Count - 1);
			}

			nowCheckItem = null;

			enableCollider ();

			// The answer is checked after every completed pair.
			CheckAnswer ();
		}
	}

	/// <summary>
	/// Turns colliders back on and clears the toggle for each unchecked item in both grids; checked
	/// items are left as they are.
	/// </summary>
	void enableCollider ()
	{
		foreach (Transform t in grid1.GetChildList()) {
			if (!t.gameObject.GetComponent<ConnectionItem> ().isCheck) {
				t.gameObject.GetComponent<BoxCollider> ().enabled = true;
				t.gameObject.GetComponent<UIToggle> ().value = false;
			}
		}

		foreach (Transform t in grid2.GetChildList()) {
			if (!t.gameObject.GetComponent<ConnectionItem> ().isCheck) {
				t.gameObject.GetComponent<BoxCollider> ().enabled = true;
				t.gameObject.GetComponent<UIToggle> ().value = false;
			}
		}
	}

	void addLineIndex (int index)
	{
		if (wrongLineIndexs == null) {
			wrongLineIndexs = new List<int> ();
		}

		wrongLineIndexs.Add (index);
	}




	public override void CheckAnswer ()
	{

		// Nothing is judged until lineTool holds at least four lines.
		if (lineTool.lines.Count < 4) {
			return;
		}
	
		///机选判定
		bool isRight = CheckIsRight ();
		
		if (isRight) {
			Right ();
		} else {
			Wrong ();
		}
	}

	/// <summary>
	/// Every item in both grids must have isRight set; the first one without it returns false, and
	/// empty grids give true.
	/// </summary>
	bool CheckIsRight ()
	{
		bool isRight = true;
		foreach(Transform t in grid1.GetChildList()){
			if(!t.gameObject.GetComponent<ConnectionItem>().isRight){
				return false;
			}
		}

		foreach(Transform t in grid2.GetChildList()){
			if(!t.gameObject.GetComponent<ConnectionItem>().isRight){
				return false;
			}
		}
		return isRight;
	}

	public override void Right ()
	{
		base.Right ();
	}

	public override void Wrong ()
	{
		AudioClip  wrong=(AudioClip) Resources.Load("Sound/Tips/wrong/错误背景音-2");
		NGUITools.PlaySound(wrong);
		base.Wrong ();

		// Items in wrong pairs are unchecked so they can be linked again; right pairs keep their
		// lines and stay locked.
		foreach (Transform t in grid1.GetChildList()) {
			if (!t.gameObject.GetComponent<ConnectionItem> ().isRight) {
				t.gameObject.GetComponent<ConnectionItem> ().isCheck = false;
			}
		}
		
		foreach (Transform t in grid2.GetChildList()) {
			if (!t.gameObject.GetComponent<ConnectionItem> ().isRight) {
				t.gameObject.GetComponent<ConnectionItem> ().isCheck = false;
			}
		}

		enableCollider ();

		// RemoveLines compacts the list, shifting the positions of the remaining lines, so the old
		// indexes are discarded afterwards.
		lineTool.RemoveLines (wrongLineIndexs);

		wrongLineIndexs = new List<int> ();
	}

	public override void InitContent ()
	{
		StartCoroutine ("WaitForGame");
	}

	IEnumerator WaitForGame ()
	{
		while (miniGame == null) {
			yield return null;
		}
		StartCoroutine (downloadService.LoadMiniGameCoroutine (miniGame, gameObject, "LoadFinish"));
	}

	void LoadFinish ()
	{
		AssetBundle ab = assetBundleManager.getAssetBundle (SZUtil.getIntellectGameUrl (miniGame));
		if (ab != null) {
			GameObject go = (GameObject)ab.mainAsset;
			questionList = go.GetComponent<ConnectionPrefab> ().questions;
			desLabel.text = string.Empty;
			totalStep = questionList.Count;
			go=null;
			ChangeStep (0);
		}
	}

	public override void ChangeStep (int i)
	{

		// Lines from the previous step are cleared before base.ChangeStep, even when the last step
		// has passed.
		lineTool.ClearLines ();
		
		base.ChangeStep (i);
		
		if (i >= totalStep) {
			return;
		}

		
		nowQuestion = questionList [i];
		desLabel.text = nowQuestion.des;
		InitGrid ();



		PlayVoice ();
		StartTimeCount ();
	}

	void RemoveGrid (UIGrid grid)
	{

		foreach (Transform t in grid.GetChildList()) {
			// Destroys each child at once, so the old items are gone before new children are added
			// and the grid is repositioned.
			DestroyImmediate(t.gameObject);
		}
	}

	void AddChild (ConnectionGroup group, UIGrid grid)
	{
		GameObject obj = (GameObject)Instantiate (itemPrefab);
		obj.transform.parent = grid.gameObject.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;

		obj.GetComponent<ConnectionItem> ().Group = group;
		obj.GetComponent<ConnectionItem> ().target = gameObject;
		obj.GetComponent<ConnectionItem> ().method = "AddToCheck";
		
		Util.AddDepth (obj, Util.MaxDepth (desLabel.gameObject)); 
		grid.Reposition ();
	}

	void InitGrid ()
	{
		RemoveGrid (grid1);
		//打乱顺序
		nowQuestion.group1Items = Util.randomList<ConnectionGroup> (nowQuestion.group1Items);
		nowQuestion.group1Items = Util.randomList<ConnectionGroup> (nowQuestion.group1Items);
		nowQuestion.group2Items = Util.randomList<ConnectionGroup> (nowQuestion.group2Items);
		nowQuestion.group2Items = Util.randomList<ConnectionGroup> (nowQuestion.group2Items);


		List<string> g1types = new List<string> ();

		//控制出来的数据
		for (int i=0; i<nowQuestion.group1Items.Count&&i<4; i++) {
			ConnectionGroup cGroup = nowQuestion.group1Items[i];
			AddChild (cGroup, grid1);
			g1types.Add (cGroup.type);
		}
		grid1.Reposition ();

		//控制位置
		RemoveGrid (grid2);

		
		// grid2 is filled in a shuffled order of those types, adding every second-group item that
		// matches each type, so it holds only partners of shown items. A type that appears twice
		// in grid1 adds its matches twice.
		g1types = Util.randomList  (g1types);


		//控制显示
		foreach(string str in g1types)
		{
			for (int i=0; i<nowQuestion.group2Items.Count; i++) {
				ConnectionGroup item=nowQuestion.group2Items[i];
				if (item.type.Equals (str)) {
					AddChild (item, grid2);
				}
			}
			
		}



		grid2.Reposition ();
	}

	public void PlayVoice ()
	{
		audio.clip = nowQuestion.audioClip;
		audio.Stop ();
		audio.Play ();
	}

	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Removes the drawn line objects together with this game.
	/// </summary>
	void OnDestroy ()
	{
		lineTool.ClearLines ();
	}
}
