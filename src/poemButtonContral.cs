/*
 * A poem list button. Setting Poem shows its title and marks whether the student's voice record
 * exists locally. ShowPoem asks the server for the poem's download URL and, when no local record
 * exists, also for the student's record URL. It then downloads both, loads only the poem's asset
 * bundle, and finally passes the poem to target's method and to the PoemContentContral under
 * target.
 */
using UnityEngine;
using System.Collections;
using System.Timers;
using System.Collections.Generic;
using System;

public class poemButtonContral : GlobalBase {
    private Poem poem;
    public GameObject target;
    public string method;
    public UILabel label;
    public DataRequestBase dataRequestBase;
    public DownLoadBase downLoadBase;
    public DownloadUrl poemDownload;
    public DownloadUrl recordDownload;
    public GameObject recordTag;

    public Poem Poem {
        get { return poem; }
        set { 
            poem = value;
            // label and recordTag must be assigned; the record mark uses the same path as
            // SZUtil.getRecordPath.
            label.text = poem.Title;
            string path = SZUtil.getRecordPath(getStudentInfoManager().Student.Sid, poem.Id);
            if (System.IO.File.Exists(path)) {
                this.recordTag.SetActive(true);
            } else {
                this.recordTag.SetActive(false);
            }
        }
    }

    public void ShowPoem() {
        getPoem();
    }

    void getPoem() {
        Hashtable ht = new Hashtable();

        ht.Add("method", "getDownloadResource");
        ht.Add("callBack", "getDownloadUrlCallBack");
        ht.Add("sourceType", "9");
        ht.Add("refId", poem.Id);

        dataRequestBase.PostToServer<DownloadUrl>(this.gameObject, ht, DataRequestBase.ServerType.API, false, null);
    }

    /// <summary>
    /// On failure the error is shown and no download starts.
    /// </summary>
    void getDownloadUrlCallBack(Hashtable ret) {
        ServerMessage message = ret["message"] as ServerMessage;

        if (message.Code.Equals("1")) {
            this.poemDownload = ret["info"] as DownloadUrl;
            // The student's record is requested only when it is missing locally; otherwise only
            // the poem is downloaded.
            if (!SZUtil.hasRecord(getStudentInfoManager().Student.Sid, this.poem.Id)) {
                getPoemRecord();
            } else {
                StartDownload();
            }
        } else {
            ShowError(message.Message);
            return;
        }
    }

    void getPoemRecord() {
        Hashtable ht = new Hashtable();

        ht.Add("method", "getPoemRecord");
        ht.Add("callBack", "getPoemRecordCallBack");

        ht.Add("sid", getStudentInfoManager().Student.Sid);
        ht.Add("poemId", this.poem.Id);

        dataRequestBase.PostToServer<DownloadUrl>(this.gameObject, ht, DataRequestBase.ServerType.API, false, null);
    }

    void getPoemRecordCallBack(Hashtable ret) {
        ServerMessage message = ret["message"] as ServerMessage;

        if (message.Code.Equals("1")) {
            this.recordDownload = ret["info"] as DownloadUrl;
            StartDownload();
        } else {
            ShowError(message.Message);
            return;
        }
    }

    private void StartDownload() {
        List<DownloadUrl> downloadUrlList = new List<DownloadUrl>();

        // Nothing here clears recordDownload or poemDownload, so values from an earlier ShowPoem
        // on this button are added to the list again.
        if (recordDownload != null) {
            downloadUrlList.Add(recordDownload);
        }

        if (poemDownload != null) {
            downloadUrlList.Add(poemDownload);
        }

        StartCoroutine(downLoadBase.DownloadPoemsCoroutine(
            downloadUrlList,
            this.gameObject,
            "DownloadFinish",
            false));
    }

    void DownloadFinish() {
        // Only the poem's bundle is loaded; the record is only downloaded to its file.
        List<string> urlList = new List<string>();

        if (poemDownload != null) {
            urlList.Add(poemDownload.Url);
        }

        foreach (string url in urlList) {
            Debug.Log(url);
        }

        StartCoroutine(downLoadBase.LoadAssetbundlesByUrlsCoroutine(
            urlList,
            this.gameObject,
            "LoadFinish"));
    }

    void LoadFinish() {
        // Nothing happens unless both target and a non-empty method are set.
        if (this.target != null && this.method != null && this.method != string.Empty) {
            target.SendMessage(method, poem, SendMessageOptions.DontRequireReceiver);
            // target must have a PoemContentContral among its children. It receives the download
            // URL and the poem before InitPoem is called, after the message has been sent.
            target.GetComponentInChildren<PoemContentContral>().downloadUrl = this.poemDownload;
            target.GetComponentInChildren<PoemContentContral>().poem = this.poem;
            target.GetComponentInChildren<PoemContentContral>().InitPoem();
        }
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
