/*
 * Runs the panel for one lesson day: it hides its buttons, then shows them again, and it reports a
 * finished character lesson to the server. When the global "CharacterStudied" flag and a current
 * day are both set, Start posts updateStudyTask. UpdateStudyTask then copies the returned study
 * task into StudentInfoManager, updates the day mission and clears those globals. ShowDayContent
 * waits until no request is in flight, fetches a DayContent and re-activates the buttons. Close
 * shrinks the window and fades the background, and destroys the object when the scale tween ends.
 * Each Open...Window method swaps in a new child window created from its prefab.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Unity adds a DataRequestBase along with this component, so the GetComponent calls in Start and
/// RequestDayContent find one.
/// </summary>
[RequireComponent (typeof(DataRequestBase))]
public class DayContentObjectContral : MonoBehaviour
{
	public enum StudyType
	{
		learn,
		review,
		preview
	}

	public DataRequestBase dataRequestAPIImp;

	/// <summary>
	/// Filled by ShowDayContentCallBack and exposed through the DayContent property.
	/// </summary>
	public DayContent dayContent;

	public string dayId;

	/// <summary>
	/// Hidden in Start and switched on again by InitButtons.
	/// </summary>
	public List<GameObject> buttonList;

	public GameObject window;

	public GameObject background;

	public List<GameObject> showList;

	public GameObject helpButton;

	public GameObject cacheButton;

	public GameObject updateWindowPrefab;

	/// <summary>
	/// Holds the current instance, so OpenUpdateWindow can destroy it before making a new one; the
	/// other window fields pair with their prefabs the same way.
	/// </summary>
	public GameObject updateWindow;

	public GameObject situationFinishWindowPrefab;

	public GameObject situationFinishWindow;

	public GameObject updateWindowWithExperiencePrefab;

	public GameObject updateWindowWithExperience;

	public GameObject dialogWindowPrefab;

	public GameObject dialogWindow;

	public StudyType studyType;

	private void Start ()
	{
		GameObject mainMusic = GameObject.FindGameObjectWithTag ("MainMusic");
		dataRequestAPIImp = gameObject.GetComponent<DataRequestBase> ();
		gameObject.transform.localPosition = Vector3.zero;
		
		// OnEnable has already run Show before Start, so the buttons are turned off here and
		// switched back on by the Show call at the end of Start.
		foreach (GameObject go in buttonList) {
			go.SetActive (false);
		}
		
		// The flag is unboxed to int, so it must be stored as an int; another boxed type would
		// make the cast throw.
		object CharacterStudyedFlag = GlobalParameterDict.getValue ("CharacterStudied");
		object nowDay = GlobalParameterDict.getValue (GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY);
		
		// The server is told only after a character lesson was just studied and a current day is
		// recorded.
		if (CharacterStudyedFlag != null && (int)CharacterStudyedFlag == 1 && nowDay != null) {
			
			DayContent dayContent = (DayContent)nowDay;

			StudentInfoManager studentInfoManager = GlobalParameterDict 
				.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager> ();
			
			Hashtable ht = new Hashtable ();
			ht.Add ("method", "updateStudyTask");
			ht.Add ("callBack", "UpdateStudyTask");
			ht.Add ("sid", studentInfoManager.Student.Sid);
			ht.Add ("dayId", dayContent.DayId);
			// The server's reply is handled by UpdateStudyTask, which is named in the callBack
			// entry.
			dataRequestAPIImp.PostToServer<LoginReturnObj> (gameObject, ht, DataRequestBase.ServerType.API);
		}
		
		Show ();
		
		
	}

	private IEnumerator StopMainMusic ()
	{
		GameObject mainMusic = GameObject.FindGameObjectWithTag ("MainMusic");

		while (mainMusic == null) {
			mainMusic = GameObject.FindGameObjectWithTag ("MainMusic");
			yield return null;
		}
		yield return new WaitForSeconds (0.5f);
	}

	private void UpdateStudyTask (Hashtable ret)
	{
		ServerMessage serverMsg = ret ["message"] as ServerMessage;
		// Any code other than "1" returns at once and leaves every global flag set.
		if (serverMsg.Code.Equals ("1")) {
		} else {
			return;
		}
		
		LoginReturnObj loginReturnObj = ret ["info"] as LoginReturnObj;

		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager> ();
		studentInfoManager.StudyTask = loginReturnObj.StudyTask;
		studentInfoManager.CharacterAmount = loginReturnObj.CharacterAmount;
		DayContent nowDay = (DayContent)GlobalParameterDict.getValue (GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY);
		GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION).GetComponent<MissionManager> ().UpdateMission (MissionManager.Type.day, new string[] { nowDay.DayId });
		
		// These flags are cleared so a later Start does not post the same study update again.
		GlobalParameterDict.setValue ("PinyinStudied", null);
		GlobalParameterDict.setValue ("CharacterStudied", null);
		
		GlobalParameterDict.setValue (GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, null);
	}

	public DayContent DayContent {
		get {
			return dayContent;
		}
		set {
			dayContent = value;
		}
	}

	void OnEnable ()
	{
		// This runs on every enable, including the first, which comes before Start; each time it
		// re-shows the buttons and submits character statistics.
		Show ();
		StudentStatisticsManager studentStatisticsManager = GlobalParameterDict
			.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager> ();
		
		studentStatisticsManager.SubmitCharacterStatics ();
	}

	public void Close ()
	{
		// Both tweens last 0.2 seconds, and callWhenFinished with eventReceiver makes DestroySelf
		// run on this object once the scale tween ends.
		TweenScale tweenScaleSelf = TweenScale.Begin (window, 0.2f, Vector3.zero);
		
		TweenAlpha.Begin (background, 0.2f, 0f); 
		tweenScaleSelf.callWhenFinished = "DestroySelf";
		tweenScaleSelf.eventReceiver = gameObject;
		
		

	}

	private void DestroySelf ()
	{
		GameObject mainMusic = GameObject.FindGameObjectWithTag ("MainMusic");
		Destroy (gameObject);
	}

	public void Show ()
	{
		// The coroutine is started by its name, so StopCoroutine("InitButtons") could stop it.
		StartCoroutine ("InitButtons");
	}

	public void ShowDayContent (string dayId)
	{
		StartCoroutine (RequestDayContent (dayId));
	}

	private IEnumerator RequestDayContent (string dayId)
	{
		StudentInfoManager studentInfoManager = GlobalParameterDict 
			.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager> ();
		DataRequestBase dataRequest = GetComponent<DataRequestBase> ();
		// The coroutine polls once per frame until the component's previous request is done, so
		// this component sends only one request at a time.
		while (dataRequest.IsRequesting) {
			yield return null;
		}
		Hashtable ht = new Hashtable ();
		ht.Add ("method", "getDayContent");
		ht.Add ("callBack", "ShowDayContentCallBack");
		ht.Add ("sid", studentInfoManager.Student.Sid);
		ht.Add ("dayId", dayId);
		dataRequest.PostToServer<DayContent> (gameObject, ht, DataRequestBase.ServerType.API);
	}

	private void ShowDayContentCallBack (Hashtable ret)
	{
		ServerMessage serverMsg = ret ["message"] as ServerMessage;
		if (serverMsg.Code.Equals ("1")) {
		} else {
			return;
		}
		// Replaces the stored content and then switches the buttons on again.
		dayContent = ret ["info"] as DayContent;
		Debug.Log (dayContent.DayId);
		StartCoroutine ("InitButtons");
	}


	private IEnumerator InitButtons ()
	{
		// Every button is switched on in the first step, which runs at once when the coroutine
		// starts; the coroutine then yields for a single frame.
		foreach (GameObject go in buttonList) {
			go.SetActive (true);
		}
		yield return null;
	}

	

	public void HideHelp ()
	{
		
	}

	public void HideCache ()
	{
		
	}

	public void OpenUpdateWindow ()
	{
		if (updateWindow != null) {			
			Destroy (updateWindow);
		}

		// The new window is parented to this object, with its local position and scale reset, so
		// it appears centred at the parent's scale.
		updateWindow = Instantiate (updateWindowPrefab) as GameObject;
		updateWindow.transform.parent = transform;
		updateWindow.transform.localPosition = Vector3.zero;
		updateWindow.transform.localScale = Vector3.one;
	}

	public void OpenSituationFinishWindow ()
	{
		if (situationFinishWindow != null) {			
			Destroy (situationFinishWindow);
		}

		situationFinishWindow = Instantiate (situationFinishWindowPrefab) as GameObject;
		situationFinishWindow.transform.parent = transform;
		situationFinishWindow.transform.localPosition = Vector3.zero;
		situationFinishWindow.transform.localScale = Vector3.one;
	}

	public void OpenDialogWindow ()
	{
		if (dialogWindow != null) {			
			Destroy (dialogWindow);
		}

		dialogWindow = Instantiate (dialogWindowPrefab) as GameObject;
		dialogWindow.transform.parent = transform;
		dialogWindow.transform.localPosition = Vector3.zero;
		dialogWindow.transform.localScale = Vector3.one;
	}

	private void InitHelpContent (GameObject go)
	{
		
		
		
	}

	void Update ()
	{
		
	}

}
