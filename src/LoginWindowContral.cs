/*
 * Login window that signs in with typed credentials, the last saved login log, or a freshly
 * auto-registered account. Each login logs out first, then posts to the Login server with a
 * callback method name. On success the callback copies the LoginReturnObj fields into the student
 * info manager, stores the global params, saves a login log, notifies target, updates character
 * missions and loads day stars. A normal login then closes every CloseAfterPay window and this
 * one. The auto-register path instead reveals the new sid and password. IsHideMessage silences
 * messages and the loading indicator for the automatic login.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoginWindowContral : WindowBase {

	public DataRequestBase dataRequestAPIImp;
	public UIInput sid;
	public UIInput password;
	public GameObject target;

	public string callbackMethod;

	public UILabel sidLabel;
	public UILabel passwordLabel;
	public UILabel errorTipLabel;

	public GameObject formObj;
	public GameObject registerBackObj;

	public FormBase form;


	/// <summary>
	/// Writing this field directly does not change the loading indicator; only the IsHideMessage
	/// property does.
	/// </summary>
	public bool isHideMessage=false;
	
	// Use this for initialization
	void Start () {
	
	
	}

	/// <summary>
	/// Messages are dropped while isHideMessage is set.
	/// </summary>
	void ShowMessage(string msg) {
		if (!isHideMessage) {
			getMessageCenter().ShowMessage(1, msg);
		}
		
	}
	
	/// <summary>
	/// Errors go to the window's own label, not the message center, and are also dropped while
	/// hidden.
	/// </summary>
	void ShowError(string msg) {
		if (!isHideMessage) {
			errorTipLabel.text=msg;
			
		}
		
	}

	/// <summary>
	/// Setting true also turns off the loading indicator on the request object; setting false turns
	/// it back on.
	/// </summary>
	bool IsHideMessage {
		get {
			return isHideMessage;
		}
		set {
			isHideMessage=value;
			if (isHideMessage) {
				dataRequestAPIImp.isShowLoading=false;
			}else {
				dataRequestAPIImp.isShowLoading=true;
			}
			
		}
	}

	public override void Show() {
		base.Show ();
		
		formObj.SetActive (true);
		registerBackObj.SetActive (false);
		// The form is prefilled from the last login log, if there is one.
		Loginlog log = getDBManager ().GetLastLoginLog ();
		if (log!=null) {
			
			sid.value=log.Sid;
			password.value=log.Password;
			
		}
	}
	
	/// <summary>
	/// The stored log for this sid is deleted, leaving the sid filled in and the password blank.
	/// </summary>
	public void ShowNowSidAndDeleteSid(string value) {
		base.Show ();
		
		formObj.SetActive (true);
		registerBackObj.SetActive (false);

		getDBManager().DeleteLoginLog (value);
		sid.value=value;
		password.value=string.Empty;
	}
	
	public void LoginAuto() {
		
		IsHideMessage = true;
		// A zero scale keeps the window invisible; with no saved log, nothing is sent.
		transform.localScale=Vector3.zero;
		Loginlog log = getDBManager ().GetLastLoginLog ();
		if (log!=null) {
			LoginWithLog(log);
		}
		
	} 

	/// <summary>
	/// Checks the input.
	/// </summary>
	/// <returns><c>true</c>, if input was checked, <c>false</c> otherwise.</returns>
	bool checkInput() {
		
		return form.Validation();
	}
	
	public void Login () {
		
		// A manual login shows messages and the loading indicator again.
		IsHideMessage = false;
		
		if(!checkInput()){
			return;
		}

		// Logout runs before every login request in this class.
		getStudentInfoManager ().Logout ();
		
		Hashtable ht = new Hashtable ();
		ht.Add ("method", "login");
		ht.Add ("callBack", "LoginCallBack");
		ht.Add ("sid", sid.value);
		ht.Add ("password", password.value);

        dataRequestAPIImp.PostToServer<LoginReturnObj>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
	}
	
	public void LoginWithLog (Loginlog log){
		
		getStudentInfoManager ().Logout ();
		
		Hashtable ht = new Hashtable ();
		ht.Add ("method", "login");
		ht.Add ("callBack", "LoginCallBack");
		ht.Add ("sid", log.Sid);
		ht.Add ("password", log.Password);

        dataRequestAPIImp.PostToServer<LoginReturnObj>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
	}
	
	
	/// <summary>
	/// Uses its own callback, so a new account's credentials are shown instead of the window
	/// closing.
	/// </summary>
	void LoginWithLogByAutoRegister (Loginlog log){
		IsHideMessage = false;
		getStudentInfoManager ().Logout ();
		
		Hashtable ht = new Hashtable ();
		ht.Add ("method", "login");
		ht.Add ("callBack", "LoginWithLogByAutoRegisterBack");
		ht.Add ("sid", log.Sid);
		ht.Add ("password", log.Password);

        dataRequestAPIImp.PostToServer<LoginReturnObj>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
	}
	
	public void AutoRegister ()
	{	
		IsHideMessage = false;
		Hashtable ht = new Hashtable ();
		ht.Add ("method", "autoRegister");
		ht.Add ("callBack", "AutoRegisterCallBack");

        dataRequestAPIImp.PostToServer<Student>(gameObject, ht, DataRequestBase.ServerType.Login, false, null);
		
	}
	
	
	void AutoRegisterCallBack(Hashtable ret){
		ServerMessage serverMessage = ret ["message"] as ServerMessage;
		if (serverMessage.Code.Equals ("1")) {
			Student student = ret ["info"] as Student;
			
			// The new account's returned sid and password are used straight away to log in.
			getStudentInfoManager().Logout();
			Loginlog log = new Loginlog ();
			
			log.Sid=student.Sid;
			log.Password=student.Password;
			LoginWithLogByAutoRegister(log);
			
			
		}else {
			ShowError(serverMessage.Message);
		}
		
	}
	
	void LoginWithLogByAutoRegisterBack(Hashtable ret){
		ServerMessage serverMessage = ret ["message"] as ServerMessage;
		if (serverMessage.Code.Equals ("1")) {
			LoginReturnObj result = ret ["info"] as LoginReturnObj;
			
			formObj.SetActive (false);
			registerBackObj.SetActive (true);

			// The learned list is replaced with an empty one before the new session's data is
			// copied in.
			getStudentInfoManager().allLearnedList=new System.Collections.Generic.List<string>();

			getStudentInfoManager().Student=result.Student;
			getStudentInfoManager().StudyTask=result.StudyTask;
			getStudentInfoManager().CharacterAmount=result.CharacterAmount;
			getStudentInfoManager().StudentServiceList=result.StudentServiceList;
			getStudentInfoManager().TableTimestampList=result.TableTimestampList;
			getStudentInfoManager().StudentConfig=result.StudentConfig;
			getStudentInfoManager().JuniorTaskList=result.JuniorTaskList;
			getStudentInfoManager().BookAmountList=result.BookAmountList;
			
			getStudentInfoManager().PinyinStudyTask=result.PinyinStudyTask;

			getStudentInfoManager().UserList=result.UserList;
			
			// Both statistics timestamps are cleared for the new session.
			getStudentInfoManager().AbilityStatisticsTimeStamp=null;
			getStudentInfoManager().CharacterStatisticsTimeStamp = null;
		
			getStudentInfoManager().IsLogin=true;
			
			// Saving the login log lets Show and LoginAuto reuse these credentials later.
			getDBManager().InsertLoginLog(getStudentInfoManager().Student);
			
			if (target!=null) {
				target.SendMessage(callbackMethod,SendMessageOptions.DontRequireReceiver);
			}


			// Shows the generated credentials in the register-back panel.
			sidLabel.text=getStudentInfoManager().Student.Sid;
			passwordLabel.text=getStudentInfoManager().Student.Password;


            Dictionary<string, string> param = result.Param;

            foreach (KeyValuePair<string, string> item in param)
            {
               
                // Each server parameter is written into GlobalParameterDict by key.
                GlobalParameterDict.setValue(item.Key,item.Value);
            }


			// The mission update is given a single empty string.
			getMissionManager().UpdateMission(MissionManager.Type.character, new string[]{""});


			
			getStudentInfoManager().GetDayStars();

		}else {
			ShowError(serverMessage.Message);
		}
		
		
		
	}
	
	
	void LoginCallBack(Hashtable ret){
		ServerMessage serverMessage = ret ["message"] as ServerMessage;
		if (serverMessage.Code.Equals ("1")) {
			
			LoginReturnObj result = ret ["info"] as LoginReturnObj;
			
			getStudentInfoManager().allLearnedList=new System.Collections.Generic.List<string>();
			getStudentInfoManager().Student=result.Student;
			getStudentInfoManager().StudyTask=result.StudyTask;
			getStudentInfoManager().CharacterAmount=result.CharacterAmount;
			getStudentInfoManager().StudentServiceList=result.StudentServiceList;
			getStudentInfoManager().TableTimestampList=result.TableTimestampList;
			getStudentInfoManager().StudentConfig=result.StudentConfig;
			getStudentInfoManager().JuniorTaskList=result.JuniorTaskList;
			getStudentInfoManager().BookAmountList=result.BookAmountList;
			
			getStudentInfoManager().PinyinStudyTask=result.PinyinStudyTask;
			
			getStudentInfoManager().UserList=result.UserList;
			
			getStudentInfoManager().AbilityStatisticsTimeStamp=null;
			getStudentInfoManager().CharacterStatisticsTimeStamp = null;
			
			getStudentInfoManager().IsLogin=true;

			Dictionary<string, string> param = result.Param;
			
			foreach (KeyValuePair<string, string> item in param)
			{
				
				GlobalParameterDict.setValue(item.Key,item.Value);
			}


			
			getDBManager().InsertLoginLog(getStudentInfoManager().Student);
			
			if (target!=null) {
				target.SendMessage(callbackMethod,SendMessageOptions.DontRequireReceiver);
			}

			getMissionManager().UpdateMission(MissionManager.Type.character, new string[]{""});


       
			getStudentInfoManager().GetDayStars();
			// Sends Close to every object tagged CloseAfterPay, then closes this window.
			CloseAfterPay ();
			Close ();

		}else {
			ShowError(serverMessage.Message);
		}
	}

	void CloseAfterPay() {
		GameObject[] gs =GameObject.FindGameObjectsWithTag("CloseAfterPay");
		foreach (GameObject item in gs) {
			item.SendMessage("Close",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	
}
