/*
 * Shared base for the mini-game controllers. Subclasses load their questions and then call
 * ChangeStep, which records statistics, updates the step display and, past the last step, shows
 * the score window. Right records a correct answer and asks ScoresContral to compute scores, with
 * ChangeStepNow as the callback that advances. Wrong only counts an answer. OnEnable sets the
 * title from type and starts the statistics timer, so subclasses must set type before calling it.
 */
using UnityEngine;
using System.Collections;

public class GameBaseContral : MonoBehaviour {
	
	public int nowStep;
	public int totalStep;
	public UILabel stepLabel;
	public UILabel gameStepLabel;
	public UISlider gameStepSlider;
	public MiniGameMainContral.Type type;
	public GameTitle title;

	public MiniGameMainContral mianContral;
	public MiniGame miniGame;
	public AssetBundleManager assetBundleManager;
	public DownLoadBase downloadService;

	public TimeCount timeCount;

	public virtual void InitContent(){

	}

	public virtual void CheckAnswer(){

	}
	
	//	判断对错(物体-物体)
	public virtual void CheckAnswerWithObj(GameObject go){
		
	}
	
	public virtual void ChangeStep(int i){
		// The statistics manager is looked up through the global dictionary on each call rather
		// than cached.
		StudentStatisticsManager studentStatisticsManager=GlobalParameterDict
			.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>(); //得到服务器上传对象
		// When i reaches totalStep the game is over: the time is recorded, scores are shown, and
		// nowStep stays at the last question.
		if (i >= totalStep) {
			studentStatisticsManager.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.time,type);//记录时间
			ScoresContral scoresContral=getScoresContral();
			scoresContral.ShowScoresWindow();
			return;
		}
		// The step display is one-based, so nowStep 0 shows as 1.
		nowStep = i;
		studentStatisticsManager.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.answerCount,type);//记录答题数

		//改变数量
		SetStep (nowStep + 1);
	}
	
	//	答对调用
	public virtual void Right(){
		StudentStatisticsManager studentStatisticsManager=GlobalParameterDict
			.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>(); //得到服务器上传对象
		studentStatisticsManager.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.rightCount,type);//记录成功数
		ScoresContral scoresContral= getScoresContral();
		scoresContral.AddAnswerCount();
		scoresContral.AddRightCount();
		scoresContral.AddAnswerTime();
		// ChangeStepNow is passed by name as the callback that advances to nowStep + 1.
		scoresContral.CalculateScoresWithCallBack(gameObject,"ChangeStepNow");
	}

	//分数控制器
	public ScoresContral getScoresContral(){
		// Climbs to the nearest ProcessContralBase and takes the first ScoresContral below it,
		// inactive ones included. Indexing throws if there is none.
		return  this.GetComponentInParent<ProcessContralBase>().gameObject.GetComponentsInChildren<ScoresContral>(true)[0];
	}

	void ChangeStepNow(){
		ChangeStep (nowStep + 1);
	}

	//不允许答错
	public virtual void RightWithOutChangeStep(){
		// Scores the answer like Right but passes no callback and leaves the step and statistics
		// unchanged.
		ScoresContral scoresContral= getScoresContral();
		scoresContral.AddAnswerCount();
		scoresContral.AddRightCount();
		scoresContral.AddAnswerTime();
		scoresContral.CalculateScores();	
	}

	public virtual void SetStep(int step){
		Debug.Log (type);
		StartCoroutine (SetStepCoroutine(step));
	}

	public virtual void StartTimeCount(){
		if (timeCount != null) {
			timeCount.StartCount();
		}
	}

	IEnumerator SetStepCoroutine(int step){
		Debug.Log (type);
		// Waits one frame, then sets the full-score time for the game type.
		yield return null;
		//设置分数
		if (type == MiniGameMainContral.Type.CharacterJigsaw) {
			getScoresContral().fullScoreTime=30;//每个游戏不一样
		} else if (type == MiniGameMainContral.Type.ColorGraphics) {
			getScoresContral ().fullScoreTime = 20;
		} else if (type == MiniGameMainContral.Type.Connection) {
			getScoresContral ().fullScoreTime = 30;
		} else if (type == MiniGameMainContral.Type.DailySort) {
			getScoresContral ().fullScoreTime = 30;
		} else if (type == MiniGameMainContral.Type.DescriptionCorrespondence) {
			getScoresContral ().fullScoreTime = 30;
		} else if (type == MiniGameMainContral.Type.FindDifferent) {
			getScoresContral ().fullScoreTime = 30;
		} else if (type == MiniGameMainContral.Type.FindSame) {
			getScoresContral ().fullScoreTime = 30;
		} else if (type == MiniGameMainContral.Type.Grouping) {
			getScoresContral ().fullScoreTime = 30;
		} else if (type == MiniGameMainContral.Type.InterestingLiteracy) {
			getScoresContral ().fullScoreTime = 50;
		} else if (type == MiniGameMainContral.Type.LookingShadow) {
			getScoresContral ().fullScoreTime = 50;
		} else if (type == MiniGameMainContral.Type.Memoryflop) {
			getScoresContral ().fullScoreTime = 40;
		} else if (type == MiniGameMainContral.Type.MemorySort) {
			getScoresContral ().fullScoreTime = 30;
		}
		// Three stars per step; for example, five questions give a fullStar of 15.
		getScoresContral ().fullStar = totalStep*3;
		getScoresContral().StartCountTime ();
		Debug.Log (type);
	}
	
	//	答错调用
	public virtual void Wrong(){
		StudentStatisticsManager studentStatisticsManager=GlobalParameterDict
			.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>(); //得到服务器上传对象
		// A wrong answer counts toward answers only, not toward right answers, and does not change
		// the step.
		studentStatisticsManager.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.answerCount,type);//添加答题数
		getScoresContral().AddAnswerCount();
	}

	public virtual void OnEnable(){
		// title.type must be set before ChangeTitle, which reads it.
		title.type = type;
		title.ChangeTitle ();

		// Resolved from the global dictionary only when no value was set in the inspector.
		if(assetBundleManager==null){
			assetBundleManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE)
				.GetComponent<AssetBundleManager>();
		}

		StudentStatisticsManager studentStatisticsManager=GlobalParameterDict
			.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
		studentStatisticsManager.StartAbilityCountTime ();//开始计时

	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
