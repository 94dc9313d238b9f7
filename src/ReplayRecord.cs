/*
 * Replay button for the current student's recording of a poem. It stays active only while a
 * recording file exists at the path built from the student id and poem id. PlayRecord rechecks the
 * file, and LoadVoice loads it through WWW and plays it. It then asks the parent
 * PoemContentContral for a muted reading so the text scrolls along.
 */
using UnityEngine;
using System.Collections;

public class ReplayRecord : GlobalBase {
    public Poem poem;
    public AudioClip clip;
    public string path;

    void OnEnable() {
        CheckHasRecord();
    }

    public bool CheckHasRecord() {
        if (poem == null) {
            audio.clip = null;
            audio.Stop();
            this.gameObject.SetActive(false);
            return false;
        }
        // Every check clears and stops the clip, so rechecking also ends any replay in progress.
        this.audio.clip = null;
        this.audio.Stop();
        path = SZUtil.getRecordPath(getStudentInfoManager().Student.Sid, poem.Id);
        if (System.IO.File.Exists(path)) {
            this.gameObject.SetActive(true);
            return true;
        } else {
            this.gameObject.SetActive(false);
            return false;
        }
    }

    IEnumerator LoadVoice() {
        if (System.IO.File.Exists(path)) {
            this.gameObject.SetActive(true);
            string realPath = Util.getRealLoadPath(path);
            WWW downloadWWW = new WWW(realPath);
            while (!downloadWWW.isDone) {
                yield return null;
            }
            // On a load error the button hides and nothing plays.
            if (downloadWWW.error != null) {
                    Debug.Log(downloadWWW.error);
                    this.gameObject.SetActive(false);
                yield break;
            }
            // GetAudioClip(false, true) gives a 2D clip that streams.
            audio.clip = downloadWWW.GetAudioClip(false, true);
        }
        yield return null;
        audio.Stop();

        audio.Play();

        if (this.GetComponentInParent<PoemContentContral>() != null) {
            this.GetComponentInParent<PoemContentContral>().ReadSelfNoRecord();
        }
    }

    public void PlayRecord() {
        if (!CheckHasRecord()) {
            return;
        }
        // Stopping first drops a load still running from an earlier press.
        StopAllCoroutines();
        StartCoroutine("LoadVoice");
    }

    public void StopPlay() {
        audio.Stop();
    }

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
