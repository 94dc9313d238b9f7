/*
 * Runs the description-matching game. Once miniGame is set, it loads the asset bundle and reads
 * the question list from the bundle's main prefab. Each step shows the description, deals the
 * right texture plus three others onto the shuffled answer tiles, plays the question audio and
 * starts the timer. A tapped tile goes through CheckAnswerWithObj, which reports to the base
 * class's Right or Wrong.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DescriptionCorrespondenceMainContral :GameBaseContral  {

	public DescriptionCorrespondenceQuestion nowQuestion;
	public List<DescriptionCorrespondenceQuestion> questionList;

	public List<DescriptionCorrespondenceItem> itemList;
	public UILabel desLabel;

	void OnEnable(){
		InitContent ();
		type = MiniGameMainContral.Type.DescriptionCorrespondence;
		// The type is set before base.OnEnable, which copies it into the title.
		base.OnEnable ();
	}

	//	判断对错(物体-物体)
	public override void CheckAnswerWithObj(GameObject go){
		bool isRight=false;

		if(go.GetComponent<DescriptionCorrespondenceItem>().isRight){
			isRight=true;
			go.GetComponent<DescriptionCorrespondenceItem>().ShowRight();
		}else{
			go.GetComponent<DescriptionCorrespondenceItem>().ShowWrong();
			isRight=false;
		}
		if(isRight){
			Right();
		}else{
			Wrong();
		}

	}

	//	判断对错(拖拽-碰撞)
	public override void CheckAnswer(){
		bool isRight=false;
		if(isRight){
			Right();
		}else{
			Wrong();
		}
	}

	//	答对调用
	public override void Right(){
		base.Right();
	}

	//	答错调用
	public override void Wrong(){
		base.Wrong ();
	}

	//	初始化
	public override void InitContent(){
		desLabel.text = string.Empty;
		StartCoroutine ("WaitForGame");


	}

	IEnumerator WaitForGame(){
		// Polls once per frame, so miniGame may be assigned after OnEnable has run.
		while(miniGame==null){
			yield return null;
		}
		// LoadFinish is passed by name as the callback for the finished download.
		StartCoroutine (downloadService.LoadMiniGameCoroutine(miniGame,gameObject,"LoadFinish"));
	}

	void LoadFinish(){
		AssetBundle assetBundle =assetBundleManager.getAssetBundle(SZUtil.getIntellectGameUrl(miniGame));
		if (assetBundle != null) {
			GameObject go  =(GameObject)(assetBundle.mainAsset);
			questionList=go.GetComponent<DescriptionCorrespondencePrefab>().questionList;
			totalStep=questionList.Count;
			ChangeStep(0);
		}
	}

	public override void ChangeStep (int i)
	{
		// The base call records statistics and, past the last question, shows the score window;
		// the return then skips dealing.
		base.ChangeStep (i);
		if (i >= totalStep) {
			return;
		}
		nowQuestion = questionList [i];
		desLabel.text=nowQuestion.des;

		// The right texture goes in first, and the loop stops at the first name match.
		List<Texture> ans = new List<Texture> ();

		foreach (Texture t in nowQuestion.itemList) {
			if (t.name.Equals (nowQuestion.rightName)) {
				ans.Add (t);
				break;
			}
		}

		nowQuestion.itemList = Util.randomList<Texture> (nowQuestion.itemList);
		nowQuestion.itemList = Util.randomList<Texture> (nowQuestion.itemList);
		int index=0;
		// Fills up to four by walking the shuffled list and skipping the right name. For example,
		// with six textures that include the right one, the walk adds the first three others it
		// meets. itemList therefore needs at least three textures that are not the right one.
		while (ans.Count < 4) {
			if(!nowQuestion.itemList[index].name.Equals(nowQuestion.rightName)){
				ans.Add(nowQuestion.itemList[index]);
			}
			index++;
		}
		ans = Util.randomList<Texture> (ans);
		ans = Util.randomList<Texture> (ans);
		for (int b = 0; b < itemList.Count; b++) {
			itemList[b].Reset();
			// Tile b takes ans[b], so itemList may hold at most four tiles.
			itemList[b].gameObject.GetComponentInChildren<UITexture>().mainTexture= ans [b];
			if(ans [b].name.Equals(nowQuestion.rightName)){
				itemList[b].isRight=true;
			}else{
				itemList[b].isRight=false;
			}
			itemList [b].gameObject.GetComponentInChildren<UITexture> ().MakePixelPerfect ();
			itemList[b].gameObject.GetComponent<UIToggle>().value=false;
		}

		PlayVoice ();
		//开始计时
		this.StartTimeCount ();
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
