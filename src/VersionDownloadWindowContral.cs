/*
 * Shows a new-version notice. Setting Data writes the change notes wrapped in black NGUI markup
 * and the version number, points the download button's OpenUrl at the version URL, and scrolls the
 * notes to the top. OnEnable shows the button and hides downloadObj. DownFinish passes the path it
 * receives to ExternalInterfaceUtil.InstallApk.
 */
using UnityEngine;
using JsonFx.Json;

public class VersionDownloadWindowContral : GlobalBase
{
		public DownLoadBase downloadBase;
		private ProductVersion data;
		public ProductVersion Data {
				get {
						return data;
				}
				set {
						data = value;
						versionContent.text = "[000000]" + data.Changed + "[-]";
						versionNum.text = "最新版本：V" + data.Version;

						downloadButton.GetComponent<OpenUrl> ().Url = data.Url;
						GetComponentInChildren<UIScrollBar> ().value = 0;
						GetComponentInChildren<UIScrollBar> ().ForceUpdate ();
						GetComponentInChildren<UIScrollView> ().OnScrollBar ();
						GetComponentInChildren<UIScrollView> ().UpdatePosition ();
				}
		}

		public UILabel versionNum;
		public UILabel versionContent;
		public GameObject downloadButton;
		public GameObject downloadObj;

		void OnEnable ()
		{
				downloadButton.SetActive (true);
				downloadObj.SetActive (false);
		}

		public void StartUpdate ()
		{
		}

		void DownFinish (string path)
		{
				ExternalInterfaceUtil.InstallApk (path);
		}

		// Use this for initialization
		void Start ()
		{
				

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
