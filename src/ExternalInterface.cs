/*
 * Bridges game code to the Android activity and to TalkingData analytics. Pay, InstallApk and
 * showShare call Java methods by name on the current activity fetched from UnityPlayer, and the
 * first two log any exception instead of throwing it. The analytics session starts in Start and is
 * stopped on pause, quit and destroy, and isSessionStoped lets a resume restart it just once.
 */
using UnityEngine;

public class ExternalInterface : MonoBehaviour {

	public void Pay(string sid, string subject, string body, string price, string productid, string serviceid, string showid, string out_trade_no){
		try{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
  			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// Normalises the price to two decimals before it reaches Java, e.g. "12.5" becomes
			// "12.50"; a non-numeric price throws here and is only logged.
			string orderprice = (float.Parse(price)).ToString ("0.00");
			// The activity is both the call target and the first argument.
			jo.Call("AliPay", jo , sid, subject, body, orderprice, productid, serviceid, showid, out_trade_no);
		}catch(System.Exception ex){
			Debug.Log(ex.Message);
		}
	}

	public void InstallApk(string path){
		Debug.Log(path);
		try{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
  			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
  			jo.Call("InstallApk", path);
		}catch(System.Exception ex){
			Debug.Log(ex.Message);
		}
	}


	public void showShare(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("showShare");
	}


	public void Init() {
		TalkingDataPlugin.SessionStarted (GlobalStaticParameter.GLOBAL_TAKINGDATA_APPID, GlobalStaticParameter.GLOBAL_CHANNELS);
	}

	/// <summary>
	/// Set when a pause stops the session and cleared on restart, so resume and focus events
	/// together start only one new session.
	/// </summary>
	bool isSessionStoped;

	void OnApplicationPause (bool pause) {
		if (pause) {
			TalkingDataPlugin.SessionStoped ();
			isSessionStoped = true;
		} else {
			// Resuming goes through the focus handler so that the restart logic stays in one
			// place.
			OnApplicationFocus (true);
		}
	}
	
	void OnApplicationFocus (bool focus) {
		if (focus && isSessionStoped) {
			TalkingDataPlugin.SessionStarted (GlobalStaticParameter.GLOBAL_TAKINGDATA_APPID, GlobalStaticParameter.GLOBAL_CHANNELS);
			isSessionStoped = false;
		}
	}
	
	void OnApplicationQuit () {
		TalkingDataPlugin.SessionStoped ();
	}
	
	void OnDestroy () {
		TalkingDataPlugin.SessionStoped ();
	}
	public void PageBegin(string pageName){
		TalkingDataPlugin.TrackPageBegin (pageName);
	}
	public void PageEnd(string pageName){
				TalkingDataPlugin.TrackPageEnd (pageName);
		}
	public void TrackEventWithLabel(string eventName,string labelName){
		TalkingDataPlugin.TrackEventWithLabel (eventName, labelName);
	}
	// Use this for initialization
	void Start () {
		Init ();
		// Keeps this object and its session lifecycle hooks alive across scene loads.
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
