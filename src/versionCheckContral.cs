/*
 * Checks on enable whether the server offers a newer product version than GLOBAL_VERSION. When it
 * does, the download window opens if isShowDownloadWindow is set, and eventList runs. When a
 * version comes back but is not newer, noEventList runs. When the query throws or returns null,
 * neither list runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class versionCheckContral : MonoBehaviour {
    public RemoteDataManager remoteDataManager;
    public ProductVersion productVersion;
    public ShowObject showDownloadWindow;
    public Boolean isShowDownloadWindow = false;

    public List<EventDelegate> eventList;
    public List<EventDelegate> noEventList;


    // Use this for initialization
    void Start () {

    }

    void OnEnable() {
        CheckNewVersion();
    }


    /// <summary>
    /// Executes each delegate in list order; a null or empty list does nothing.
    /// </summary>
    void ExcuteEventList() {
        if (eventList == null) {
            return;
        }

        if (eventList.Count == 0) {
            return;
        }

        foreach (EventDelegate delegateTemp in eventList) {
            delegateTemp.Execute();
        }

    }

    void ExcuteNoEventList() {
        if (noEventList == null) {
            return;
        }

        if (noEventList.Count == 0) {
            return;
        }

        foreach (EventDelegate delegateTemp in noEventList) {
            delegateTemp.Execute();
        }
    }

    public void ShowDownload() {
        GameObject window = showDownloadWindow.Show();
        window.GetComponent<VersionDownloadWindowContral>().Data = productVersion;
    }

    void CheckNewVersion() {
        try {
            productVersion = remoteDataManager.QueryLastProductVersion(
                this.gameObject, "CheckNewVersion");
        } catch (UnityException) {
            return;
        }

        if (productVersion != null &&
            CheckIsNew()) {
            if (isShowDownloadWindow) {
                ShowDownload();
            }
            ExcuteEventList();
        } else if (productVersion != null) {
            ExcuteNoEventList();
        }
    }

    /// <summary>
    /// Compares the dotted versions part by part as integers, so "1.10" is newer than "1.9". A part
    /// missing from the current version counts as -1, so "1.2.1" is newer than "1.2". Extra parts
    /// in the current version are never reached, and equal versions are not new.
    /// </summary>
    bool CheckIsNew() {

        string[] newVersionNum = productVersion.Version.Split('.');
        string[] curVersionNum = GlobalStaticParameter.GLOBAL_VERSION.Split('.');

        for (int i = 0; i < newVersionNum.Length; i++) {

            int newVersion = int.Parse(newVersionNum[i]);

            int oldVersion = -1;

            if (curVersionNum.Length > i) {
                oldVersion = int.Parse(curVersionNum[i]);
            }

            if (newVersion > oldVersion) {
                return true;
            }

            if (newVersion < oldVersion) {
                return false;
            }

        }

        return false;
    }

    // Update is called once per frame
    void Update () {
	
	}

}
