/*
 * Runs the find-the-same-picture game. Each step picks a pair from the current question whose left
 * texture has not been asked yet, shows that texture, and shuffles its right texture with the
 * right textures of other pairs onto the answer slots. CheckClick judges a clicked slot by texture
 * name, disables it, animates it and calls Right or Wrong. questionNameTable keeps the
 * left-texture names already asked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FindSameMainContral :GameBaseContral {
	public FindSameQuestion nowQuestion;
	public List<FindSameQuestion> questionList;
	public UITexture questionTexture;
	public List<UITexture> answersList;

	public Hashtable questionNameTable;



	void OnEnable(){
		InitContent ();
		type = MiniGameMainContral.Type.FindSame;
		base.OnEnable ();

	}

	public FindSamePicPair nowPair;

	//点击
	public void CheckClick (GameObject go)
	{
		bool isRight=CheckIsRight (go);
		// The slot is disabled in both cases so each one is judged once per step; ChangeStep
		// re-enables it.
		go.GetComponent<BoxCollider> ().enabled = false;
		if (isRight) {
			go.GetComponent<ZoomInAndOutAnimation> ().PlayAnim ();
			Right ();
		} else {
			go.GetComponent<ShakeAnimation> ().PlayAnim ();
			// Grey marks a wrong pick, and ChangeStep sets the color back to white.
			go.GetComponent<UITexture>().color=Color.grey;
			Wrong ();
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

	bool CheckIsRight(GameObject go){
		// The match is by name, so distinct textures that share a name count as the same.
		if (go.GetComponent<UITexture> ().mainTexture.name.Equals (nowPair.rightTexture.name)) {
			return true;
		} else {
			return false;		
		}
	}

	//	答对调用
	public override void Right(){
		Debug.Log ("right");
		base.Right ();
	}

	//	答错调用
	public override void Wrong(){
		AudioClip audioClip = (AudioClip)Resources.Load ("Sound/Tips/wrong/错误背景音-2");
		NGUITools.PlaySound (audioClip);
		Debug.Log ("wrong");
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
			// The table is created on each load, so used names are tracked only within one
			// bundle's run.
			questionNameTable=new Hashtable();
			questionNameTable.Clear();
			GameObject go  =(GameObject)(assetBundle.mainAsset);
			questionList=go.GetComponent<FindSamePrefab>().questionList;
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
		
		nowQuestion = questionList [i];
		nowPair = getQuestionPair ();
		questionTexture.mainTexture = nowPair.leftTexture;
		questionTexture.MakePixelPerfect();
		
		List<Texture> answersTextureList = new List<Texture> ();

		//插入正确答案
		answersTextureList.Add(nowPair.rightTexture);
		
		//插入另外三个答案
		
		for (int ii = 1; ii < nowQuestion.itemList.Count && answersTextureList.Count<4; ii++) {
			// Starts at index 1 because the shuffled itemList[0] is the chosen pair, so its right
			// texture is not added twice. Stops once there are four answers.
			answersTextureList.Add(nowQuestion.itemList[ii].rightTexture);
		}
		
		answersTextureList = Util.randomList<Texture> (answersTextureList);
		answersTextureList = Util.randomList<Texture> (answersTextureList);
		// Each slot takes the texture at its own index, so answersList must not hold more slots
		// than the textures gathered.
		for (int ii=0; ii<answersList.Count; ii++) {
			answersList [ii].mainTexture = answersTextureList [ii];
			answersList[ii].color=Color.white;
			answersList [ii].gameObject.GetComponent<BoxCollider> ().enabled = true;
			answersList [ii].MakePixelPerfect ();
		}
		
		PlayVoice ();
		//开始计时
		this.StartTimeCount ();
	}

	/// <summary>
	/// uniqueName.
	/// </summary>
	FindSamePicPair getQuestionPair ()
	{
		// Reshuffles and recurses until itemList[0] has an unused left name; if every name is
		// used, the first pair is reused. For example, with pairs A and B where A is used, a
		// shuffle that puts A first recurses, and one that puts B first records B and returns it.
		nowQuestion.itemList = Util.randomList<FindSamePicPair> (nowQuestion.itemList);
		nowQuestion.itemList = Util.randomList<FindSamePicPair> (nowQuestion.itemList);



		if (questionNameTable.ContainsKey (nowQuestion.itemList [0].leftTexture.name) && nowQuestion.itemList.Exists (p => !questionNameTable.ContainsKey (p.leftTexture.name))) {
			return getQuestionPair ();		
		} else {
			questionNameTable[nowQuestion.itemList [0].leftTexture.name]=nowQuestion.itemList [0];
			return nowQuestion.itemList [0];
		}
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
