using UnityEngine;

public class DownloadInstallWindowControl : MonoBehaviour {

	public string url;
	
	public DownLoadBase downLoadBase;
	
	public string Url {
		get {
			return url;
		}
		// Each assignment starts a new download.
		set {
			url = value;
			Download();
		}
	}
	
	void Download () {
		
		// DownFinish is named by string and receives the downloaded file path.
		StartCoroutine (downLoadBase.downloadApk (url,gameObject,"DownFinish"));
		
		
	}
	
	void DownFinish (string path) {
	
		
		ExternalInterfaceUtil.InstallApk (path);
		
	}
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
