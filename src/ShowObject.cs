/*
 * Opens a prefab window under a parent, which defaults to the object tagged MainCamera, and keeps
 * the one live instance in instantiateObject. Show and ShowNoRet can require a login and VIP
 * status first. They then call ShowPrefab, which replaces any earlier instance and raises its
 * depth above the parent's, and pass the new object to targetObject through the message named in
 * method. ConfirmToShow and ConfirmToShowSelfFunction instead open a confirmation window in the
 * same field and point its ConfirmWindow at a callback. DestoryObject removes the instance at
 * once, while CloseObject only asks it to close.
 */
using System;
using UnityEngine;

public  class ShowObject :GlobalBase {
	
	public GameObject showPrefab; //预制体对象
	public GameObject targetObject; //目标对象
	public GameObject parentObj; //父窗口
	
	public GameObject instantiateObject; //实例化对象
	
	/// <summary>
	/// When set, Show, ShowNoRet and both confirm methods return doing nothing unless the student
	/// info manager reports a login.
	/// </summary>
	public bool checkLogin;  //检测是否登录
	/// <summary>
	/// Checked only by Show and ShowNoRet; the confirm methods ignore it.
	/// </summary>
	public bool checkVIP;  //检测VIP

	/// <summary>
	/// Sent to targetObject with the new instance as argument; with DontRequireReceiver a missing
	/// handler raises no error.
	/// </summary>
	public string method;  //方法名
	
	void Start () {

	}

	//显示开屏窗口--把按顺序出现的窗口改为无返回值--------------------------------
	public void ShowNoRet(){
		if(checkLogin && !getStudentInfoManager ().IsLogin)
			return;
		
		if (checkVIP) {
			
			if(!getStudentInfoManager().IsVIPWithOutLog){
				// The VIP-only window is not stored in instantiateObject, so DestoryObject and
				// CloseObject never remove it.
				GameObject vipObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Windows/DialogWindow/VIPOnlyWindow"));
				Util.initGameObjectTransform(vipObject, GameObject.FindGameObjectWithTag("MainCamera"));
				Util.AddDepth(vipObject ,Util.MaxDepth(GameObject.FindGameObjectWithTag("MainCamera")) );
				return;
			}
		}
		
		if (showPrefab == null)
			return;
		
		// ShowPrefab destroys the earlier instance before creating this one.
		GameObject go = ShowPrefab (showPrefab);

		if (targetObject != null)
			targetObject.SendMessage (method, go, SendMessageOptions.DontRequireReceiver);	
	}

	//显示窗口-------------------------------
	public GameObject Show(){
		if(checkLogin && !getStudentInfoManager().IsLogin)
			return null;

		if (checkVIP) {
			
			if(!getStudentInfoManager().IsVIPWithOutLog){
				GameObject vipObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Windows/DialogWindow/VIPOnlyWindow"));
				Util.initGameObjectTransform(vipObject, GameObject.FindGameObjectWithTag("MainCamera"));
				Util.AddDepth(vipObject ,Util.MaxDepth(GameObject.FindGameObjectWithTag("MainCamera")) );
				return null;
			}
		}
		
		if (showPrefab == null)
			return null;

		// Any early exit above returns null, so callers must check before use.
		GameObject go = ShowPrefab (showPrefab);

		if (targetObject != null)
			targetObject.SendMessage (method, go, SendMessageOptions.DontRequireReceiver);	

		return go;
	}

	//显示确认窗口-------------------------------------
	public void ConfirmToShow(){
		// Clears the earlier window so the field tracks only the confirm window.
		DestoryObject();
		if(checkLogin && !getStudentInfoManager().IsLogin)
			return;

		string systemType = Util.getSystemType();
		if (systemType.Equals ("1") || systemType.Equals ("2")) 
			instantiateObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Windows/PressToConfirmWindow"));
		else
			instantiateObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Windows/AnswerToConfirm"));

		// The found camera is cached in parentObj for later calls.
		if (parentObj == null)
			parentObj = GameObject.FindGameObjectWithTag ("MainCamera");
		Util.initGameObjectTransform(instantiateObject, parentObj);
		Util.AddDepth(instantiateObject , Util.MaxDepth(parentObj));
	
		instantiateObject.GetComponent<ConfirmWindow> ().target = this.gameObject;
		// The confirm window sits in instantiateObject, so when Show runs, ShowPrefab's
		// DestoryObject call removes it before the real window appears.
		instantiateObject.GetComponent<ConfirmWindow> ().confirmFunction = "Show";
	}

	//显示确认窗口，自定义处理方法--------------------------------------------------------
	public void ConfirmToShowSelfFunction(GameObject gameObj,string function){
		DestoryObject();
		if(checkLogin && !getStudentInfoManager().IsLogin)
			return;
		
		string systemType = Util.getSystemType();
		if (systemType.Equals ("1") || systemType.Equals ("2")) 
			instantiateObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Windows/PressToConfirmWindow"));
		else
			instantiateObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Windows/AnswerToConfirm"));
		
		if (parentObj == null)
			parentObj = GameObject.FindGameObjectWithTag ("MainCamera");
		Util.initGameObjectTransform(instantiateObject, parentObj);
		Util.AddDepth(instantiateObject , Util.MaxDepth(parentObj));
		
		instantiateObject.GetComponent<ConfirmWindow> ().target = gameObj;
		instantiateObject.GetComponent<ConfirmWindow> ().confirmFunction = function;
	}

	public void DestoryObject(){
		if (instantiateObject != null) {
			// DestroyImmediate removes the object now rather than at frame end, so a new instance
			// never coexists with it.
			GameObject.DestroyImmediate(instantiateObject);
			instantiateObject=null;
		}
	}
	public void CloseObject(){
		if (instantiateObject != null) {
			// The field is cleared without destroying; removal is left to the instance's own Close
			// handler, if it has one.
			instantiateObject.SendMessage("Close",SendMessageOptions.DontRequireReceiver);
			instantiateObject=null;

		}
	}
	//显示预制体--------------------------------------------------
	GameObject ShowPrefab(GameObject go)
	{
		DestoryObject();

		if (parentObj == null)
			parentObj = GameObject.FindGameObjectWithTag ("MainCamera");
		

		//防止打开的过快，谁知没有通信，导致生成2个对象，只被编辑器销毁了一个的问题
		if (instantiateObject != null) {
			GameObject.DestroyImmediate(instantiateObject);
		}

		instantiateObject = GameObject.Instantiate(go) as GameObject;
		// Resetting local scale and position after reparenting puts the window at the parent's
		// origin at unit scale.
		instantiateObject.transform.parent = parentObj.transform;
		instantiateObject.transform.localScale = Vector3.one;
		instantiateObject.transform.localPosition = Vector3.zero;
		Util.AddDepth (instantiateObject, Util.MaxDepth(parentObj));
		
		return instantiateObject;
	}

	void Update () {

	}
}
