/*
 * Sends POST requests from a Unity component to either a login server or a business API server,
 * and hands the parsed reply to a callback object. PostToServer cancels any running request,
 * builds the URL from the request type and the "method" entry, and then starts
 * PostToServerCoroutine. That coroutine adds fixed client fields plus the caller's data to a form,
 * passing names and values through Util.encryptDES with key and iv. It waits on postData, runs the
 * reply through Util.decryptDES, parses it in checkRequestResult, and calls the target through
 * SendMessage. Throughout, the IsRequesting setter and the loading controller keep the loading
 * icon in step with the request.
 */
using System;
using System.Collections;
using System.Text;
using JsonFx.Json;
using System.Collections.Generic;

using System.Security.Cryptography;
using UnityEngine;

/**
 *      **********   WebAPI 请求基础类   **********
 *      使用方法：
 *          需从本类继承，可在脚本中直接调用 instance.PostToServer 发送请求
 *      参数解释：
 *          target                  返回数据回调对象
 *          data                    发送数据Hashtable 格式
 *          serverType              请求的服务器类型
 *          hideLoadingWhileRet     请求反馈时隐藏Loading图标
 *          objData					请求需要上传的图片或录像等其它数据
 *      返回数据类型:
 *          Hashtable 
 *              result  (请求结果,一般为String时即为JSON格式数据)
 *              info    (请求结果详细)
 *              message (结果反馈消息)
 *
 *  **********************************************
 */
public class DataRequestBase : MonoBehaviour
{
    /// <summary>
    /// Holds the request in flight. postData disposes the previous one before replacing it, and
    /// PostToServerCoroutine reads error, isDone and text from it once postData finishes.
    /// </summary>
    public WWW httpRequest;
    public GameObject nowTarget;

    /*Loading图标可用于显示请求过程，只需将LoadingObject 绑定至该控制器即可*/
    public LoadingObjContral loadingObjContral;

	MessageCenter messageCenter;
	
	/// <summary>
	/// Looks up the MessageCenter from the global object registry on first use, then returns the
	/// cached component on later calls.
	/// </summary>
	private MessageCenter getMessageCenter(){
		if(messageCenter!=null){
			return messageCenter;
		}
		
		messageCenter = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
		
		return messageCenter;
	}

    /*全局Loading图标是否启用*/
    public Boolean isGlobalLoading = false;
    public Boolean isRequesting;

    private static Dictionary<string, int> lk;
    private string key = GlobalStaticParameter.GLOBAL_KEY;
    private string iv = GlobalStaticParameter.GLOBAL_IV;

    /// <summary>
    /// Setting this drives the loading icon. Starting a request shows it when isShowLoading is set.
    /// Finishing hides it unless isShowLoading and isHiddeWhenRet are true and false respectively.
    /// For example, with isShowLoading true and isHiddeWhenRet false, the icon stays shown after
    /// the reply.
    /// </summary>
    public Boolean IsRequesting
    {
        get { return isRequesting; }
        set
        {
            isRequesting = value;
            if (loadingObjContral != null)
            {
                loadingObjContral.target = this.gameObject;

                if (isRequesting)
                {
                    if (isShowLoading)
                    {
                        loadingObjContral.IsLoading = true;
                    }
                }
                else
                {
                    if (isShowLoading)
                    {
                        if (isHiddeWhenRet)
                        {
                            loadingObjContral.IsLoading = false;
                        }
                        else
                        {
                            loadingObjContral.IsLoading = true;
                        }
                    }
                    else
                    {
                        loadingObjContral.IsLoading = false;
                    }
                }
            }
        }

    }
    public Boolean isHiddeWhenRet = true;
    public Boolean isShowLoading = true;
    void Start()
    {
        // Reads the key and IV again here, so changes made to the static values between
        // construction and Start are used.
        key = GlobalStaticParameter.GLOBAL_KEY;
        iv = GlobalStaticParameter.GLOBAL_IV;
    }

	// Update is called once per frame
	void Update () 
	{
	
	}
	/********************
	 *  当对象禁用
	 *  停止协程及等待动画
	 *  
	 *  ******************/
    void OnDisable()
    {
        // Stopping coroutines here means a pending request never reaches its SendMessage callback
        // after the object is disabled.
        StopAllCoroutines();
        if (isShowLoading && loadingObjContral != null)
        {
            loadingObjContral.IsLoading = false;
        }
    }

    /******************
     *  ShowError
     *  当Web请求出现网络或无法连接等异常
     *  则用MessageCenter弹出消息提示,
     *  最后禁用并重新启用当前物体
     * 
     *  **************/
    void ShowError(string msg)
    {
        Debug.Log(msg);
        this.IsRequesting = false;
        // Any error containing this phrase becomes exactly the phrase, so the switch below can
        // match it.
        if(msg.Contains("Could not resolve host")){
            msg = "Could not resolve host";
        }

        switch (msg)
        {
            case "couldn't connect to host":
                msg = "网络连接异常";
                break;
            case "Could not resolve host":
                msg = "无法连接到服务器";
                break;
            default:
                msg = "请求服务器异常，请稍后重试";
                break;
        }
        // The popup is only shown when a loading controller is attached.
        if (loadingObjContral!=null)
        {
			getMessageCenter().ShowMessageError(1, msg);
            loadingObjContral.IsLoading = false;
        }


        // Toggling the object runs OnDisable, which stops every coroutine and hides the icon, so
        // the failed request cannot continue.
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }

    /************
     *  Stop
     *  停止当前请求
     *  ******************/
    public void Stop()
    {
        // Cancels the coroutines and resets the icon before a new request. The deactivate and
        // reactivate pair runs OnDisable as well.
        StopAllCoroutines();
        IsRequesting = false;
        this.gameObject.SetActive(false);
        if (isShowLoading && loadingObjContral != null)
        {
            loadingObjContral.IsLoading = false;
        }
        this.gameObject.SetActive(true);
    }
    IEnumerator postData(string url,WWWForm requestForm)
    {
        if (isShowLoading && loadingObjContral != null)
        {
            loadingObjContral.IsLoading = true;
            loadingObjContral.loadType = LoadingObjContral.LoadingType.Request;
            loadingObjContral.target = this.gameObject;
        }

        // Disposes the previous WWW first, so only one request object is held at a time.
        if (httpRequest != null)
        {
            httpRequest.Dispose();
        }
        httpRequest = new WWW(url, requestForm);
        if (httpRequest.error != null)
        {
            yield break;
        }
        // Polls once per frame until the download completes. The null check stops the loop if
        // httpRequest is cleared.
        while (httpRequest != null && !httpRequest.isDone)
        {
            yield return null;
        }

        yield return null;
    }
    private Hashtable checkRequestResult<T>(string data,string ret)
    {

        // An empty reply is reported through ShowError and returns null. The caller then stops
        // without invoking the callback.
        if (ret.Equals(string.Empty))
        {
            ShowError("网络异常，请稍后再试");
            return null;
        }
        if (loadingObjContral != null)
        {
            loadingObjContral.IsLoading = false;
        }
        string result = null;
        ReturnObject<T> retStruct =null;
        try
        {
            // Parse failures are logged and rethrown as UnityException, so they propagate out of
            // the coroutine rather than returning null.
            retStruct = Util.JsonToObject<ReturnObject<T>>(ret);
            result = retStruct.Result;
        }
        catch (Exception msg)
        {
            Debug.Log(msg.Message);
            throw new UnityException(msg.Message);
        }
        // Callers receive a Hashtable with the keys "result", "info" and "message".
        Hashtable result_h = new Hashtable();
        result_h["result"] = result;
        result_h["info"] = retStruct.Info;
        result_h["message"] = retStruct.Message;
        return result_h;
    }

    //Type enum
    public enum ServerType
    {
        Login,                      //登录服务器API
        API                        //业务服务器API
    }

    /** 
     *协程
     *Post请求
     *  GameObject target			回调对象
     *	Hashtable 	data			请求数据
     *	ServerType	serverType		 *
     * 
     * */
    public virtual Coroutine PostToServer<T>(GameObject target, Hashtable data, ServerType serverType, Boolean hideLoadingWhileRet = true,params object[] objData)
    {
        // Calls Stop first, so each component runs at most one request. A new call cancels the
        // earlier one.
        Stop();
        nowTarget = target;
        isHiddeWhenRet = hideLoadingWhileRet;
        string postUrl = string.Empty;
        if (target == null)
        {
            throw new UnityException("未选择回调对象");
        }
        // data must contain "method". Its value is appended to the URL as a string.
        if (data["method"] == null)
        {
            throw new UnityException("未定义请求方法");
        }
        // Login requests use the fixed login server address. Every other request uses the API
        // address held in the global parameter registry.
        if (serverType == ServerType.Login)
        {
            postUrl = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + GlobalStaticParameter.GLOBAL_VERSION_PATH + GlobalStaticParameter.GLOBAL_LOGINSERVER_REDIRECT + (string)data["method"];
        }
        else
        {
            postUrl = "http://" + GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL) + GlobalStaticParameter.GLOBAL_VERSION_PATH + GlobalStaticParameter.GLOBAL_APISERVER_REDIRECT + (string)data["method"];
        }
        return StartCoroutine(PostToServerCoroutine<T>(data, postUrl, objData));
    }

    public virtual IEnumerator PostToServerCoroutine<T>(Hashtable data, string postUrl, params object[] objData)
    {
        // With global loading on, this waits a frame at a time until the shared loading object is
        // registered. It then uses that object's controller in place of any assigned one.
        if (isGlobalLoading)
        {
            GameObject go = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING);
            while (go == null)
            {
                go = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING);
                yield return null;
            }
            loadingObjContral = go.GetComponent<LoadingObjContral>();
            loadingObjContral.target = this.gameObject;
        }
        IsRequesting = true;
        WWWForm form = new WWWForm();

        #region 附加数据构造
        // The product code, version, platform and client type are added to every request. Their
        // names and values pass through Util.encryptDES, just like the caller's fields.
        form.AddField(Util.encryptDES(key, iv, "pid"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_PRODUCTCODE));
        form.AddField(Util.encryptDES(key, iv, "version"), Util.encryptDES(key, iv, GlobalStaticParameter.GLOBAL_VERSION));
        form.AddField(Util.encryptDES(key, iv, "platform"), Util.encryptDES(key, iv, Util.getSystemType()));
        form.AddField(Util.encryptDES(key, iv, "clientType"), Util.encryptDES(key, iv, Util.getSystemType()));
        foreach (DictionaryEntry obj in data)
        {
            // The entries "file", "fileName" and "fileType" are not sent as text fields. Every
            // other key and value must be a string, or the cast throws.
            if ((string)obj.Key != "file" && (string)obj.Key != "fileName" && (string)obj.Key != "fileType")
            {
                form.AddField(Util.encryptDES(key, iv, (string)obj.Key), Util.encryptDES(key, iv, (string)obj.Value));
            }

            if ((string)obj.Key == "file")
            {
                // The file bytes are sent raw under the plain name "file", with the name and MIME
                // type taken from the same Hashtable.
                form.AddBinaryData((string)obj.Key, (byte[])obj.Value, (string)data["fileName"], (string)data["fileType"]);
            }

        }
        #endregion

        

        // Each extra object is added to the form by Util.objectToForm using the same key and IV.
        if (objData!=null)
        {
            foreach (var item in objData)
            {
                Util.objectToForm(form,item,key,iv);
            }
        }
        yield return StartCoroutine(postData(postUrl, form));
        #region 处理结果
        // On a transport error, ShowError resets the state and shows the mapped message, and the
        // callback is skipped.
        if (httpRequest.error != null)
        {
            Debug.Log(postUrl);
            ShowError(httpRequest.error);
            IsRequesting = false;
            yield break;
        }
        if (httpRequest.isDone)
        {

            string ret = httpRequest.text;
            // The reply body is decrypted before parsing, so the server must answer in the same
            // encrypted form.
            ret = Util.decryptDES(key, iv, ret);
            Hashtable retObj = checkRequestResult<T>(Encoding.Default.GetString(form.data), ret);
            IsRequesting = false;
            if (retObj == null)
            {
                yield break;
            }
            // The callback is the method named by the "callBack" entry on the target. SendMessage
            // passes it the result Hashtable.
            nowTarget.SendMessage((string)data["callBack"], retObj);
        }
        #endregion
    }
    
}
