/*
 * Fills the version page on enable: the labels are cleared and the latest product version is
 * queried. ShowNewVersion compares it with GLOBAL_VERSION. It then either lists the new version's
 * number, notes and download link, or shows the up-to-date message with the update button hidden.
 * A query exception or a null result also shows the up-to-date message.
 */
using System;
using UnityEngine;

public class versionContentContral : MonoBehaviour {
    public UILabel newVersoinNum;
    public UILabel newVersionDes;
    public UILabel newVersionContent;
    public GameObject updateButton;
    public RemoteDataManager remoteDataManager;
    public ProductVersion productVersion;
    public ShowObject showDownloadWindow;


    // Use this for initialization
    void Start () {

    }

    void OnEnable() {
        CheckNewVersion();
    }




    void CheckNewVersion() {
        this.newVersoinNum.text = string.Empty;
        this.newVersionDes.text = string.Empty;
        this.newVersionContent.text = string.Empty;

        try {
            this.productVersion = remoteDataManager.QueryLastProductVersion(this.gameObject, "CheckNewVersion");

        } catch (UnityException e) {
            Debug.Log(e.Message);
            SetIsLatestVersion();
            return;
        }

        if (this.productVersion != null) {
            ShowNewVersion(this.productVersion);
        } else {
            SetIsLatestVersion();
        }
    }

    void SetIsLatestVersion() {
        newVersionDes.text = "您的版本已经是最新。";
        updateButton.SetActive(false);
    }

    void ShowNewVersion(ProductVersion data) {

        string curVersionStr = GlobalStaticParameter.GLOBAL_VERSION;
        string[] curVersionNum = curVersionStr.Split('.');

        string[] newVersionNum = data.Version.Split('.');

        Boolean isNew = false;

        // Parts compare as integers from the left, and the first differing part decides. A new
        // version with more parts than the current one counts as new, e.g. "2.0.1" against "2.0",
        // while equal versions stay not new.
        for (int i = 0; i < newVersionNum.Length; i++) {
            if (curVersionNum.Length <= i || curVersionNum[i] == null) {
                isNew = true;
                break;
            }
            if (int.Parse(newVersionNum[i]) > int.Parse(curVersionNum[i])) {
                isNew = true;
                break;
            }

            if (int.Parse(curVersionNum[i]) > int.Parse(newVersionNum[i])) {
                isNew = false;
                break;
            }
        }


        if (isNew) {

            newVersoinNum.text = "检测到版本：" + data.Version;
            newVersionDes.text = "新版本更新内容如下：";
            newVersionContent.text = data.Changed;
            updateButton.SetActive(true);
            // The button's OpenUrl target is set to this version's download URL.
            updateButton.GetComponent<OpenUrl>().Url = data.Url;
        } else {
            SetIsLatestVersion();
        }

        // Resets the scroll bar to 0 and applies it to the view so the notes are shown from the
        // start.
        this.GetComponentInChildren<UIScrollBar>().value = 0;
        this.GetComponentInChildren<UIScrollBar>().ForceUpdate();
        this.GetComponentInChildren<UIScrollView>().OnScrollBar();
        this.GetComponentInChildren<UIScrollView>().UpdatePosition();
    }

    /// <summary>
    /// Opens the download window with the version kept from the last query and starts the update.
    /// </summary>
    public void ToUpdate() {
        GameObject window = showDownloadWindow.Show();
        window.GetComponent<VersionDownloadWindowContral>().Data = productVersion;
        window.GetComponent<VersionDownloadWindowContral>().StartUpdate();
    }

// Update is called once per frame
    void Update () {
	
	}

}
