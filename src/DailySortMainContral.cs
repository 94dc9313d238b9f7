/*
 * Runs a sorting mini-game in which pictures are dragged into containers. After the question list
 * loads from the asset bundle, each step shuffles the question's items, copies their texture and
 * sort key onto the fixed drag items in order, and sends the drag items back to their home
 * parents. CheckAnswer waits until every container holds a dropped item. A container passes when
 * its own sort matches the first item inside it. Wrong sends back the items of failing containers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

public class DailySortMainContral:GameBaseContral
{
	public DailySortQuestion nowQuestion;
	public List<DailySortQuestion> questionList;
	public List<DailySortItem> dragList;
	public List<DailySortItem> containerList;
	public UILabel desLabel;

	void OnEnable(){
	
		InitContent ();

		type=MiniGameMainContral.Type.DailySort;

		base.OnEnable ();
	}

	public override void CheckAnswer ()
	{
		// GetComponentsInChildren includes the container's own DailySortItem, so fewer than two
		// means nothing has been dropped there yet.
		foreach(DailySortItem dsi in containerList){
			DailySortItem[] Items=dsi.gameObject.GetComponentsInChildren<DailySortItem>();
			Debug.Log(Items.Length);
			if(Items.Length<2)
			{
				return;
			}
		}

		bool isRight = false;


		///机选判定
		isRight = CheckIsRight ();
		Debug.Log(isRight);
		if (isRight) {
			Right ();
		} else {
			Wrong ();
		}
	}

	bool CheckIsRight ()
	{
		foreach(DailySortItem dsi in containerList)
		{
			DailySortItem[] Items=dsi.gameObject.GetComponentsInChildren<DailySortItem>();
			// Items[0] is the container itself, so this compares its sort with that of the first
			// dropped item; any difference fails.
			if(!Items[0].sort.Equals(Items[1].sort))
			{
				return false;
			}
		}

		return true;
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

		foreach(DailySortItem dsi in containerList)
		{
			DailySortItem[] Items=dsi.gameObject.GetComponentsInChildren<DailySortItem>();
			// In a failing container, every DailySortItem with a home parent returns there, and
			// one without a parent, such as the container, has its toggle cleared instead.
			if(!Items[0].sort.Equals(Items[1].sort))
			{
				foreach(DailySortItem item in Items)
				{
					if(item.parent!=null){
						item.ResetToParent();
					}else{
						item.gameObject.GetComponent<UIToggle>().value=false;
					}
				}
			}
		}

	}

	public override void InitContent ()
	{		desLabel.text = string.Empty;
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
			questionList = go.GetComponent<DailySortPrefab> ().questionList;
			totalStep = questionList.Count;
			ChangeStep (0);
		}
	}

	public override void ChangeStep (int i)
	{

		base.ChangeStep (i);

		// base.ChangeStep runs even for an index past the last step; only the local setup is
		// skipped then.
		if (i >= totalStep) {
			return;
		}
		nowQuestion = questionList [i];
		desLabel.text = nowQuestion.des;
		nowQuestion.itemList = Util.randomList<DailySortItem> (nowQuestion.itemList);
		nowQuestion.itemList = Util.randomList<DailySortItem> (nowQuestion.itemList);
		nowQuestion.itemList = Util.randomList<DailySortItem> (nowQuestion.itemList);

		// Drag items and shuffled question items pair by position, so itemList needs at least as
		// many entries as dragList.
		for (int n=0; n<dragList.Count; n++) {
			dragList[n].GetComponent<UITexture>().mainTexture=nowQuestion.itemList[n].texture;
			dragList[n].sort=nowQuestion.itemList[n].sort;
			dragList[n].ResetToParent();
		}

		foreach(DailySortItem dsi in containerList){
			dsi.GetComponent<UIToggle>().value=false;
		}
		
		PlayVoice ();
		StartTimeCount ();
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
}
