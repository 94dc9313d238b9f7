/*
 * Records microphone audio and uploads it for the current student. OpenMic and StartRecord first
 * check that a device exists, then record from the default device into clip and hand it to the
 * AudioSource. Update copies the recording state into isRecording and the visibility of micObj.
 * SaveClip rejects a fully silent clip and writes the rest as a wav file in a per-student Clips
 * folder. It then reads the file back and posts its bytes through UpdateRecord. Errors are shown
 * in red through the shared MessageCenter.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

[RequireComponent (typeof (AudioSource))]
public class MicphoneContral : MonoBehaviour {
	public string[] devices;
	public string defaultDevice;
	public AudioClip clip;
	public int recordTime = 2;
	public float minSound = 1000f;
	public bool isRecording;
	public bool hideNotRecord = true;
	public DataRequestBase dataRequestAPIImp;
	public DownLoadBase downloadService;
	public string poemId;
	public GameObject noVoicePrefab;
	public GameObject noVoiceObj;
	public GameObject micObj;
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable()
	{
		InitDevice();
	}

	
	//显示一个错误消息
	public void ShowErrorMessage(string msg)
	{
		// Gets the shared MessageCenter from GlobalParameterDict and shows the error for one
		// second.
		MessageCenter mc = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
		mc.ShowMessageError(1, msg);
	}
	
	void InitDevice()
	{
	}
	
	public bool CheckMic()
	{
		if (Microphone.devices.Length < 1)//没有麦克风
		{
			ShowErrorMessage("没有麦克风，不能录音了。");
			return false;
		}
		return true;
	}
	
	public void OpenMic()
	{
		if (!CheckMic ()) 
		{
			return;
		}
		
		try
		{
			clip = null;
			// A null device means the default microphone. The false flag means no looping, so
			// recording ends by itself after recordTime seconds, at 11025 samples per second.
			clip = Microphone.Start(null, false, this.recordTime, 11025);
			audio.clip = clip;
		}
		catch(Exception)
		{
			ShowErrorMessage("没有麦克风，不能录音了。");
		}
	}
	
	public void StartRecord(int time)
	{
		if (!CheckMic ()) 
		{
			return;
		}
		
		try
		{
			clip = null;
			// Same as OpenMic, but the caller sets the length in seconds.
			clip = Microphone.Start(null, false, time, 11025);
			audio.clip = clip;
		}
		catch(Exception)
		{
			ShowErrorMessage("没有麦克风，不能录音了。");
		}
	}
	
	public void StopRecord()
	{
		Microphone.End(null);
	}
	
	//当录音完成，播放这段声音
	IEnumerator playRecord()
	{
		while(Microphone.IsRecording(null))
		{
			
			yield return null;
		}
		
		// 录制结束，我们可以播放了
		audio.Play();
		
		// One float per sample per channel. A 2-second mono clip at 11025 Hz gives 22050 entries.
		float[] samples = new float[clip.samples * clip.channels];
		
		audio.clip.GetData(samples, 0);
		float sample=0;
		for(int i = 0; i < samples.Length; ++i)
		{
			sample += Mathf.Abs(samples[i]);
		}
	}
	
	public void SaveClip(string id)
	{
		micObj.SetActive(false);
		//检查声音波形
		if (!DetectiveVoice ())
		{
			return;
		}
		
		StudentInfoManager studentManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		
		string filePath = string.Empty;
		// The "2" and "1" branches both use temporaryCachePath. Any other value uses
		// streamingAssetsPath. Every path then continues with the student's Sid and the Clips
		// folder.
		if(Util.getSystemType().Equals("2"))//ios系统
			filePath = Path.Combine(Application.temporaryCachePath, studentManager.Student.Sid);
		else if(Util.getSystemType().Equals("1"))//web在线系统
			filePath = Path.Combine(Application.temporaryCachePath, studentManager.Student.Sid);
		else//Android系统
			filePath = Path.Combine(Application.streamingAssetsPath, studentManager.Student.Sid);
		
		filePath = Path.Combine(filePath, "Clips");
		
		if (!Directory.Exists(filePath)) 
		{
			Directory.CreateDirectory(filePath);
		}
		// Kept in a field because UpdateRecord uses it for the poemId and fileName entries.
		poemId = id;
		filePath = Path.Combine(filePath, id);
		AudioSave.Save (filePath, audio.clip);
		// The path that is read back adds ".wav" to the path given to AudioSave.Save.
		UpdateRecord(File.ReadAllBytes(filePath + ".wav"));
	}
	
	void UpdateRecord(byte[] sound)
	{
		StudentInfoManager studentManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		
		Hashtable postHash = new Hashtable();
		postHash.Add ("method", "savePoemRecord");
		// The table sends the method and callBack names as plain strings. The remaining keys carry
		// the student id, the poem id, the raw wav bytes, and the file name and MIME type.
		postHash.Add ("callBack", "finish");
		
		postHash.Add ("sid", studentManager.Student.Sid);
		postHash.Add ("poemId", poemId);
		postHash.Add ("file", sound);
		postHash.Add ("fileName", poemId+".wav");
		postHash.Add ("fileType", "audio/x-wav");
		
		// Posts the table to the API server through dataRequestAPIImp, passing this gameObject.
		dataRequestAPIImp.PostToServer<string>(gameObject, postHash, DataRequestBase.ServerType.API, true, null);
	}
	//更新录音结束后的响应方法
	void finish()
	{
	}
	
	public bool DetectiveVoice()
	{
		float[] samples = new float[clip.samples * clip.channels];
		float sample=0;
		audio.clip.GetData(samples, 0);
		for(int i = 0; i < samples.Length; ++i)
		{
			sample += Mathf.Abs(samples[i]);
		}
		// A clip counts as silent only if every sample is exactly zero. A single nonzero sample
		// passes.
		if (sample == 0) 
		{
			return false;
		}
		
		return true;
	}
	
	public bool DetectiveSound()
	{
		float[] samples = new float[clip.samples * clip.channels];
		float sample=0;
		audio.clip.GetData(samples, 0);
		for(int i = 0; i < samples.Length; ++i)
		{
			sample += Mathf.Abs(samples[i]);
		}
		if (sample > minSound) 
		{
			return true;
		}
		// Each failed check lowers the threshold by 50, with a floor of 100. For example, 1000
		// becomes 950, and 130 becomes 100.
		minSound = minSound - 50 > 100 ? minSound - 50 : 100;
		return false;
	}
	
	private void ShowNoVoiceHelp()
	{
		if (noVoiceObj != null) 
		{
			GameObject.Destroy(noVoiceObj);
		}
		
		// Any earlier help window is destroyed first, so at most one exists through this field.
		noVoiceObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/item/NoVoiceHelpWindow"));
		noVoiceObj.transform.localPosition = Vector3.zero;
		noVoiceObj.transform.localScale = Vector3.one;
	}
	
	// Update is called once per frame
	void Update () {
		// When hideNotRecord is false, micObj stays visible even while nothing is recording.
		if (!Microphone.IsRecording(null) && hideNotRecord) 
		{
			micObj.SetActive(false);
			isRecording = false;
		}
		else
		{
			isRecording = Microphone.IsRecording(null);
			micObj.SetActive(true);
		}
	}
	
}
