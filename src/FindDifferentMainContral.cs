/*
 * Runs the spot-the-difference game. After the questions load from the asset bundle, each step
 * clones the current question twice, places one copy in left and one in right, and cross-links
 * their click items so a find on one side marks the same spot on the other. Each CheckAnswer call
 * raises rightCount. When rightCount reaches the question's answerNum, the base Right scores the
 * question and advances.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FindDifferentMainContral :GameBaseContral {

	public FindDifferentQuestion nowQuestion;
	public List<FindDifferentQuestion> questionList;
	public int rightCount;
	public GameObject left;
	public GameObject right;
	void OnEnable(){
		InitContent ();
		type = MiniGameMainContral.Type.FindDifferent;
		base.OnEnable ();
	}

	//	判断对错(拖拽-碰撞)
	public override void CheckAnswer(){
		bool isRight=false;
		// There is no wrong branch here; only a count that reaches answerNum triggers Right.
		rightCount++;
		isRight = CheckIsRight ();
		if(isRight){
			Right();
		}
	}

	bool CheckIsRight(){
		// For example, with answerNum 3 the third call returns true.
		if (rightCount >= nowQuestion.answerNum) {
			return true;
		}
		return false;
	}



	//	答对调用
	public override void Right(){
		base.Right ();
	}

	//	答错调用
	public override void Wrong(){
		base.Wrong ();
	}

	//	初始化
	public override void InitContent(){
		StartCoroutine ("WaitForGame");


	}

	IEnumerator WaitForGame(){
		while(miniGame==null){
			yield return null;
		}
		StartCoroutine (downloadService.LoadMiniGameCoroutine(miniGame,gameObject,"LoadFinish"));
	}
	
	void LoadFinish(){
		AssetBundle assetBundle =assetBundleManager.getAssetBundle(SZUtil.getIntellectGameUrl(miniGame));
		if (assetBundle != null) {
			GameObject go  =(GameObject)(assetBundle.mainAsset);
			questionList=go.GetComponent<FindDifferentPrefab>().questionList;
			totalStep=questionList.Count;
			ChangeStep(0);
		}
	}

	public override void ChangeStep (int i)
	{
		base.ChangeStep (i);
		if (i >= totalStep) {			
			return;
		}
		FindDifferentQuestion leftQuestion=left.GetComponentInChildren<FindDifferentQuestion>();
		FindDifferentQuestion rightQuestion=right.GetComponentInChildren<FindDifferentQuestion>();

		if (leftQuestion != null) {
			// The old copies are destroyed so each side holds only the current question.
			Destroy(leftQuestion.gameObject);
			leftQuestion=null;
		}
		if (rightQuestion != null) {
			Destroy(rightQuestion.gameObject);
			rightQuestion=null;
		}

		nowQuestion = questionList [i];
		GameObject leftObj = (GameObject)Instantiate(nowQuestion.gameObject);
		GameObject rightObj = (GameObject)Instantiate(nowQuestion.gameObject);
		// Items are paired by their index in each clone's clickItems, and the orders match because
		// both clones come from one object.
		for (int iii=0; iii<nowQuestion.clickObjects.clickItems.Count; iii++) {
			ClickItem leftClickItem=leftObj.GetComponent<FindDifferentQuestion>().clickObjects.clickItems[iii];
			ClickItem rightClickItem=rightObj.GetComponent<FindDifferentQuestion>().clickObjects.clickItems[iii];
			leftClickItem.refItem=rightClickItem;
			rightClickItem.refItem=leftClickItem;
		}

		AddQuestion (left, leftObj, false);
		// Only the right copy shows its click sprites; the left copy keeps them near-transparent.
		AddQuestion (right, rightObj,true);
		// The count is reset after the clones are built, so finds for this question start from
		// zero.
		rightCount = 0;
		//开始计时
		this.StartTimeCount ();
	}

	void AddQuestion (GameObject parentObj,GameObject go ,bool isShow)
	{
		Util.AddDepth (go, Util.MaxDepth (parentObj));
		go.transform.parent = parentObj.transform;
		
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		go.GetComponent<FindDifferentQuestion> ().SetHide (isShow);
		go.GetComponent<FindDifferentQuestion>().mainContral=this;
	}

	public void PlayVoice(){
		audio.clip = nowQuestion.audioClip;
		audio.Stop ();
		audio.Play ();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
