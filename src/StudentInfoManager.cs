/*
 * Holds the signed-in student's session data and opens the login window whenever guarded data is
 * read while logged out. Student, StudentConfig, IsLogin, IsVIP, StudyDay, StudyStage and
 * TableTimestampList have getters that show the window and return null, false or 0 in that case;
 * IsLoginWithOutLogin and IsVIPWithOutLog read without that side effect. The setters for
 * StudentServiceList, CharacterAmount and BookAmountList turn server data into the VIP flag and
 * lists of character ids, and allLearnedList collects learned ids from the latter two. Day stars
 * follow a chain: GetDayStarsRequest queues callers, GetDayStars posts a getTask request,
 * RefreshDayStars stores the tasks, and InitCharacterStatisticsMethod computes the stars and
 * notifies callers once remote data is ready. Start begins an automatic login.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class StudentInfoManager: GlobalBase {
	
	private Student student;
	/// <summary>
	/// Gate for most getters below; set through IsLogin or IsLoginWithOutLogin.
	/// </summary>
	private bool isLogin;
	private bool isVIP = false;
	private int studyDay;
	private int studyStage;

	/// <summary>
	/// loginWindow is the prefab; window holds the live instance, which each show method destroys
	/// before creating a new one.
	/// </summary>
	public GameObject loginWindow, window;

	//学生各种数据
	public List<string> learningList;
	public List<string> learnedList;
	public List<string> rejectList;
	/// <summary>
	/// Union of learned ids from CharacterAmount and BookAmountList without duplicates; Logout
	/// resets it to an empty list rather than null.
	/// </summary>
	public List<string> allLearnedList;

	public DataRequestBase dataRequestAPIImp;
	private List<StudentService> studentServiceList;
	private List<TableTimestamp> tableTimestampList;
	private CharacterStatisticTimestamp characterStatisticsTimeStamp;
	private AbilityStatisticTimestamp abilityStatisticsTimeStamp;
	private StudyTask studyTask;
	private PinyinStudyTask pinyinStudyTask;
	private StudentConfig studentConfig;
	private CharacterAmount characterAmount;
	private List<JuniorTask> juniorTaskList;
	private List<BookAmount> bookAmountList;
	
	private Hashtable dayStars;
	
	/// <summary>
	/// Objects waiting for day stars, all sent the single method name below; a later request
	/// replaces that name for every waiting object.
	/// </summary>
	private List<GameObject> callTargetList;
	private string callmethod;
	
	private List<Student> userList;

	/// <summary>
	/// Blocks overlapping getTask requests until RefreshDayStars clears it.
	/// </summary>
	public bool isRequestDayTask = false;
	public RemoteDataManager remoteDataManager;
	public List<StudyTask> taskList;

	public List<Student> UserList {
		get {
			return userList;
		}
		set {
			userList = value;
		}
	}
	
	// logout
	public void Logout() {
		// allLearnedList and taskList become empty lists while most other fields become null;
		// student, pinyinStudyTask, callTargetList and userList keep their values.
		isLogin = false;
		isVIP = false;
		studyDay = 0; 
		studyStage = 0; 
		learningList = null; 
		learnedList = null; 
		rejectList = null;
		allLearnedList = new List<string>();
		juniorTaskList = null;
		bookAmountList = null;
		taskList = new List<StudyTask>();
		studentServiceList = null; 
		tableTimestampList = null; 
		studyTask = null; 
		studentConfig = null; 
		characterAmount = null; 
		characterStatisticsTimeStamp = null; 
		abilityStatisticsTimeStamp = null;
		dayStars = null;
	}
	// 显示用户登录窗口
	public GameObject ShowLoginWindow() {
		if (window != null) {
			UnityEngine.Object.Destroy(window);
		}
		GameObject uiRoot = GameObject.FindGameObjectWithTag("MainCamera");
		window = Instantiate(loginWindow) as GameObject;
		// The window is parented under the MainCamera-tagged object, and its depth is raised above
		// the current maximum there so it draws on top.
		window.transform.parent = uiRoot.transform;
		window.transform.localScale = Vector3.one;
		window.transform.localPosition = Vector3.zero;
		window.GetComponent<LoginWindowContral>().Show();
		Util.AddDepth(window, Util.MaxDepth(uiRoot));
		return window;
	}

	public GameObject ShowLoginWindowWithSidAndDeleteSid(string sid) {
		Logout();

		if (window != null) {
			UnityEngine.Object.Destroy(window);
		}
		GameObject uiRoot = GameObject.FindGameObjectWithTag("MainCamera");
		window = Instantiate(loginWindow) as GameObject;
		window.transform.parent = uiRoot.transform;
		window.transform.localScale = Vector3.one;
		window.transform.localPosition = Vector3.one;
		// Unlike ShowLoginWindow, depth is raised before the window's show method runs, and the
		// session is logged out first.
		Util.AddDepth(window, Util.MaxDepth(uiRoot));
		window.GetComponent<LoginWindowContral>().ShowNowSidAndDeleteSid(sid);
		return window;
	}
	// 用户未登录情况下，确保自动登录
	public void ReLogin() {
		Logout();
		if (window != null) {
			UnityEngine.Object.Destroy(window);
		}
		GameObject uiRoot = GameObject.FindGameObjectWithTag("MainCamera");
		window = Instantiate(loginWindow) as GameObject;
		window.transform.parent = uiRoot.transform;
		// Scale zero keeps the window invisible while LoginAuto runs, so login proceeds without a
		// visible dialog.
		window.transform.localScale = Vector3.zero;
		window.transform.localPosition = Vector3.zero;
		window.GetComponent<LoginWindowContral>().LoginAuto();
	}

	public void AutoLogin() {

		if (window != null) {
			UnityEngine.Object.Destroy(window);
		}
		GameObject uiRoot = GameObject.FindGameObjectWithTag("MainCamera");
		
		window = Instantiate(loginWindow) as GameObject;
		window.transform.parent = uiRoot.transform;
		window.transform.localScale = Vector3.zero;
		window.transform.localPosition = Vector3.zero;

		// Unlike ReLogin, no logout happens first, and the request's loading-object reference is
		// cleared before LoginAuto.
		window.GetComponent<LoginWindowContral>().dataRequestAPIImp.loadingObjContral = null;
		window.GetComponent<LoginWindowContral>().LoginAuto();

	}
	
	public Student Student {
		get {
			if (!isLogin) {
				// Reading this while logged out opens the login window and yields null, so callers
				// must handle null.
				ShowLoginWindow();
				return null;
			}
			return student;
		}
		set {
			student = value;
		}
	}
	
	public StudentConfig StudentConfig {
		get {
			if (!isLogin) {
				ShowLoginWindow();
				return null;
			}
			return studentConfig;
		}
		set {
			studentConfig = value;
		}
	}
	
	public bool IsLogin {
		get {
			if (!isLogin) {
				
				Debug.Log("no login");
				ShowLoginWindow();
				return false;
			}
			return isLogin;
		}
		set {
			isLogin = value;
		}
	}
	public bool IsLoginWithOutLogin {
		// Reads the flag without opening the login window.
		get {
			return isLogin;
		}
		set {
			isLogin = value;
		}
	}
	
	public bool IsVIP {
		get {
			if (!isLogin) {
				ShowLoginWindow();
				return false;
			}
			return isVIP;
		}
		set {
			isVIP = value;
		}
	}

	public bool IsVIPWithOutLog {
		get {
			if (!isLogin) {
				return false;
			}
			return isVIP;
		}
		set {
			isVIP = value;
		}
	}
		
	public int StudyDay {
		get {
			if (!isLogin) {
				ShowLoginWindow();
				return 0;
			}
			return studyDay;
		}
		set {
			studyDay = value;
		}
	}
	
	public int StudyStage {
		get {
			if(!isLogin) {
				ShowLoginWindow();
				return 0;
			}
			return studyStage;
		}
		set {
			studyStage = value;
		}
	}
	
	public List<StudentService> StudentServiceList {
		get {
			return studentServiceList;
		}
		set {
			if(value != null) {
				foreach (StudentService sst in value) {
					// Any service that is effective ("1") and matches both the product code and
					// the VIP code sets VIP; a list with no match leaves IsVIP unchanged, and only
					// null resets it to false.
					if(sst.IsEffect.Equals("1")
					   && sst.ProductId.Equals(GlobalStaticParameter.GLOBAL_PRODUCTCODE)
					   && sst.ServiceId.Equals(GlobalStaticParameter.GLOBAL_PRODUCT_VIPCODE)) {
						IsVIP = true;
					}
				}
				studentServiceList = value;
			} else {
				studentServiceList = null;
				IsVIP = false;
			}
			
		}
	}

	public bool isBoughtServiceByName(string serviceCode) {
		if (studentServiceList == null) {
			return false;
		}
		
		if(studentServiceList != null && studentServiceList.Count == 0) {
			return false;
		}

		foreach (StudentService sst in studentServiceList) {
			// Matches ServiceId only, without checking IsEffect or product.
			if(sst.ServiceId.Equals(serviceCode)) {
				return true;
			}
		}
		return false;
	}
	
	public List<TableTimestamp> TableTimestampList {
		get {
			if (!isLogin)
			{
				ShowLoginWindow();
				return null;
			}
			return tableTimestampList;
		}
		set {
			tableTimestampList = value;
		}
	}
	
	public StudyTask StudyTask {
		get {
			return studyTask;
		}
		set {
			studyTask = value;
		}
	}
	
	public PinyinStudyTask PinyinStudyTask {
		get {
			return pinyinStudyTask;
		}
		set {
			pinyinStudyTask = value;
		}
	}
	
	public CharacterStatisticTimestamp CharacterStatisticsTimeStamp {
		get {
			return characterStatisticsTimeStamp;
		}
		set {
			characterStatisticsTimeStamp = value;
		}
	}
	
	public AbilityStatisticTimestamp AbilityStatisticsTimeStamp {
		get {
			return abilityStatisticsTimeStamp;
		}
		set {
			abilityStatisticsTimeStamp = value;
		}
	}

	public CharacterAmount CharacterAmount {
		get {
			return characterAmount;
		}
		set {
			// The value must not be null. Learning, Learned and Reject are '|'-separated entries
			// whose id is the text before the first ':'; for example "a:3|b:1" gives ids a and b.
			// A null field leaves its list empty, and learned ids also go to allLearnedList.
			characterAmount = value;
			string[] learningArray =null;
			string[] learnedArray = null;
			string[] rejectArray = null;
			if (characterAmount.Learning != null) {
				learningArray = characterAmount.Learning.Split(new char[]{'|'});
			}
			if (characterAmount.Learned != null) {
				learnedArray = characterAmount.Learned.Split(new char[]{'|'});
			}			
			if (characterAmount.Reject != null) {
				rejectArray = characterAmount.Reject.Split(new char[]{'|'});
			}
			learningList = new List<string>();
			learnedList = new List<string>();
			rejectList = new List<string>();
			if (characterAmount.Learning != null) {
				foreach (string s in learningArray) {
					learningList.Add(s.Split(new char[]{':'})[0]);
				}
			}
			if (characterAmount.Learned != null) {
				foreach (string s in learnedArray) {
					learnedList.Add(s.Split(new char[]{':'})[0]);
					AddToAllLearned(s.Split(new char[]{':'})[0]);
				}
			}
			if (characterAmount.Reject != null) {
				foreach (string s in rejectArray) {
					rejectList.Add(s.Split(new char[]{':'})[0]);
				}
			}
		}
	}

	private void AddToAllLearned(String id) {
		if (allLearnedList == null) {
			allLearnedList = new List<string>();
		}
		// A linear search skips duplicates, so merging n ids costs up to n² comparisons.
		if (allLearnedList.Find(delegate(string compareId) { return compareId.Equals(id); }) == null) {
			allLearnedList.Add(id);
		}
	}

	public bool DayStarsInited() {
		if (dayStars == null) {
			return false;
		}
		return true;
	}
	
	public void GetDayStarsRequest(GameObject go, string callback) {
		// The list is recreated only when missing or empty, so callers that arrive while a request
		// is pending accumulate.
		if (callTargetList == null || callTargetList.Count == 0) {
			callTargetList = new List<GameObject>();
		}
		callTargetList.Add(go);
		callmethod = callback;
		this.GetDayStars();
	}
	
	public Hashtable DayStars {
		get{
			// Reading while unset starts a request and returns null; DayStarsInited or
			// GetDayStarsRequest tell callers when the data is ready.
			if (dayStars == null) {
				this.GetDayStars();
				return null;
			}
			return dayStars;
		}
		set {
			dayStars = value;
		}
	}
	
	public void SubmitDayStars(string dayId, int starCount) {
	}
	
	public void GetDayStars() {
		// Reading Student here opens the login window when logged out and returns before posting.
		if(isRequestDayTask || this.Student == null){
			return;
		}
		isRequestDayTask = true;
		Hashtable taskTable = new Hashtable();
		taskTable.Add("method", "getTask");
		// The reply is handled by RefreshDayStars, which reads "message" and "info" from the
		// returned Hashtable.
		taskTable.Add("callBack", "RefreshDayStars");
		taskTable.Add("sid", this.Student.Sid);
		dataRequestAPIImp.PostToServer<List<StudyTask>>(gameObject, taskTable, DataRequestBase.ServerType.API, false, null);
	}

	void RefreshDayStars(Hashtable ret) {
		ServerMessage message = ret["message"] as ServerMessage;
		// The flag is cleared before the code check, so a failed reply allows a fresh request.
		isRequestDayTask = false;
		if(message.Code.Equals("1")){
			taskList = ret["info"] as List<StudyTask>;
			this.InitCharacterStatisticsMethod();

		}else{

		}

	}
	
	void InitCharacterStatisticsMethod() {

		if(!IsLoginWithOutLogin) {
			return;
		}

		bool got = false;
		try {
			// This method's own name is passed as the callback, so a later callback reruns the
			// check; the && skips the dictionary query when statistics are not yet ready.
			got = remoteDataManager.InitCharacterStatistics(student.Sid, gameObject, "InitCharacterStatisticsMethod")
				&& remoteDataManager.QueryDictCharacterListByIds(StudyTask.TodayTask, gameObject, "InitCharacterStatisticsMethod") != null;   // 星级按本地字典的字统计
		} catch (UnityException ex) {
			Debug.Log(ex.Message);
			return;
		}

		if (got) {
			InitDayStars();
		}
	}
	
	private void InitDayStars() {
		dayStars = new Hashtable();
		foreach (StudyTask task in taskList) {
			string characters = task.TodayTask;
			List<CharacterStatistics> cslist = getDBManager().QueryCharacterStatistcsListByIds(student.Sid, characters);
			float score = 0;
			foreach (CharacterStatistics cs in cslist) {
				// Per character the score is (StudyCount*5 + RightCount*150/AnswerCount) /
				// GLOBAL_MASTERY_SCORE, with the accuracy term 0 when nothing was answered; for
				// example 2 studies and 3 right of 4 give 10 + 112.5 = 122.5 before division.
				score += (float.Parse(((cs.StudyCount*5) + (cs.AnswerCount == 0 ? 0f : float.Parse(cs.RightCount.ToString())*150f/float.Parse(cs.AnswerCount.ToString()))).ToString()))/GlobalStaticParameter.GLOBAL_MASTERY_SCORE;
			}
			// The day's score is the average over its characters, capped at 1 below.
			score /= float.Parse(cslist.Count.ToString());
			if (score > 1) {
				score = 1;
			}
			dayStars.Add(task.DayId, score);
		}
		// The non-short-circuit & still requires every condition; each waiting object gets the
		// message once, then the list is emptied.
		if (callTargetList != null & callmethod != null & callmethod != string.Empty) {
			foreach (GameObject target in callTargetList) {
				if (target != null) {
					target.SendMessage(callmethod, SendMessageOptions.DontRequireReceiver);
				}
			}
			callTargetList.Clear();
		}
		callmethod = null;
	}

	public JuniorTask GetJuniorTaskByBookId(string bid) {
		if (juniorTaskList == null) {
			return null;
		}
		foreach (JuniorTask jt in juniorTaskList) {
			if (jt.BookId.Equals(bid)) {
				return jt;
			}
		}
		return null;
	}

	public List<string> GetBookAmountByBookId(string bid) {
		if (bookAmountList == null) {
			return null;
		}
		foreach (BookAmount bookAmount in bookAmountList) {
			if (bookAmount.Bid.Equals(bid)) {
				// Learned holds comma-separated ids; a null or empty Learned returns null, the
				// same as an unknown book.
				if (bookAmount.Learned == null || bookAmount.Learned == string.Empty) {
					return null;
				}
				string[] wordIdArray = null;
				wordIdArray = bookAmount.Learned.Split(new char[]{','});
				
				List<string> learnedWords = new List<string>();
				
				foreach (string id in wordIdArray) {
					learnedWords.Add(id);
				}

				return learnedWords;
			}
		}
		return null;
	}
		
	public List<JuniorTask> JuniorTaskList {
		get {
			
			return juniorTaskList;
		}
		set {
			juniorTaskList = value;
		}
	}
	
	public  List<BookAmount> BookAmountList {
		get {
			return bookAmountList;
		}
		set {
			bookAmountList = value;
			// The value must not be null; each book's learned ids are merged into allLearnedList.
			foreach (BookAmount bookAmount in bookAmountList) {
				if (bookAmount.Learned != null && bookAmount.Learned.Length > 0) {
					string[] wordIdArray = bookAmount.Learned.Split(new char[]{','});
					foreach (string id in wordIdArray) {
						AddToAllLearned(id);
					}
				}
			}
		}
	}
	
	void Start () {
		// Starts the hidden automatic login as soon as the component starts.
		AutoLogin();
	}

	void OnEnable() {
	}
	
	void Update () {
	}
}
