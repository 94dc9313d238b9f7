/*
 * Runs a cache-download popup. DownNum holds the span in days and updates the labels.
 * StartDownload posts a request for the download list, and getDownUrl, named as the callBack in
 * that request, passes the returned DownloadObj to downLoadBase's coroutine; DownFinish then shows
 * the done tip. IsDownloading is the shared flag: its setter hides the tip and download button
 * while running and shows the button again otherwise, so each failure path sets it back to false.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;
using System;

public class DownloadCachesWindowContral : WindowBase
{
		public DataRequestBase dataRequestBase;
		public DownLoadBase downLoadBase;
		public UILabel time1;
		public UILabel time2;
		public GameObject downloadButton;
		public bool isDownloading;
		public string dayId;
		public GameObject tipLabel;
		private int downNum;

		public bool IsDownloading {
				get {
						return isDownloading;
				}
				set {
						isDownloading = value;
						if (isDownloading) {
								tipLabel.SetActive (false);
								downloadButton.SetActive (false);
						} else {
								downloadButton.SetActive (true);
						}
				}
		}

		public int DownNum {
				get {
						return downNum;
				}
				set {
						downNum = value;
						// Only 7 and 30 change the labels, to one week and one month; any other
						// count leaves time1 and time2 as they were.
						if (downNum == 7) {
								if (time1 != null) {
										time1.text = "一周";
								}
								if (time2 != null) {
										time2.text = "一周";
								}
						} else if (downNum == 30) {
								if (time1 != null) {
										time1.text = "一月";
								}
								if (time2 != null) {
										time2.text = "一月";
								}
						}

				}
		}

		public void DownOrStop ()
		{
				if (isDownloading) {
						StopDownload ();
				} else {
						StartDownload ();
				}
		}

		public void StartDownload ()
		{
				IsDownloading = true;

				// The flag is set before the request, so the button is already hidden while the
				// request is in flight.
				try {
						Hashtable getParams = new Hashtable ();
						getParams.Add ("callBack", "getDownUrl");
						getParams.Add ("sid", getStudentInfoManager ().Student.Sid);
						// A non-empty dayId selects the per-day list method and sends dayId as
						// well; otherwise the general list is requested. Both send num taken from
						// DownNum.
						if (dayId != null && dayId != string.Empty) {
								getParams.Add ("method", "getCacheDownloadListByDayId");
								getParams.Add ("dayId", dayId);
								getParams.Add ("num", DownNum.ToString ());
								dataRequestBase.PostToServer<DownloadObj> (gameObject, getParams, DataRequestBase.ServerType.API, true, null);
						} else {
								getParams.Add ("method", "getCacheDownloadList");
								getParams.Add ("num", DownNum.ToString ());
								dataRequestBase.PostToServer<DownloadObj> (gameObject, getParams, DataRequestBase.ServerType.API, true, null);
						}
				} catch (Exception) {
						// An exception while building or posting the request clears the flag so
						// the download button shows again.
						IsDownloading = false;
				}
		}

		void getDownUrl (Hashtable ret)
		{
				ServerMessage sm = ret ["message"] as ServerMessage;
				// Only reply code "1" starts the resource coroutine, with the DownFinish name
				// passed to it; any other code, or a failure to start the coroutine, clears the
				// flag.
				if (sm.Code.Equals ("1")) {
						DownloadObj data = ret ["info"] as DownloadObj;
						try {
								StartCoroutine (downLoadBase.downloadDaysAllResource (data, gameObject, "DownFinish", false));
						} catch (Exception) {
								IsDownloading = false;
								return;
						}
				} else {
						IsDownloading = false;
				}
		}

		void DownFinish ()
		{
				tipLabel.SetActive (true);
				tipLabel.GetComponent<UILabel> ().text = "缓存完毕";
				IsDownloading = false;
		}

		public void StopDownload ()
		{
				IsDownloading = false;
				// Both the request helper and the download helper are stopped, so a stop during
				// either stage halts that stage.
				dataRequestBase.Stop ();
				downLoadBase.Stop ();
		}

		// Use this for initialization
		void Start ()
		{
				tipLabel.SetActive (false);
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
