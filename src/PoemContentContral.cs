/*
 * Shows one poem's content, cloned from an asset bundle, and keeps its scroll view following the
 * character being read aloud. InitPoem hooks the content's TextReadContral so that each newly
 * reached character label goes to ReadCharacterChange. That method turns the label's height into a
 * scroll bar target and animates toward it with the moveContent coroutine. PlaySound, ReadSelf and
 * ReadSelfNoRecord all restart the same reading audio and differ in whether it is audible and
 * whether the microphone records. Disabling destroys the content, so InitPoem has to run again
 * before the next use.
 */
using UnityEngine;
using System.Collections;

public class PoemContentContral : MonoBehaviour {

    public float moveStep = 0.002f;
    public UIScrollView scrolView;
    public UIScrollBar scrollBar;
    /// <summary>
    /// Target of the most recently started scroll animation; ReadCharacterChange restarts the
    /// animation only when a new target differs from it.
    /// </summary>
    public float oldMoveTo;
    public float moveTo;
    /// <summary>
    /// Label height in local units below which scrolling begins; characters at or above it keep the
    /// view at the top, with target 0.
    /// </summary>
    public float centerY = -180;
    public Poem poem;
    public DownloadUrl downloadUrl;
    public AssetBundleManager assetBundleManager;

    public GameObject contentGameObject;
    public GameObject rightObject;

    public GameObject content;

    public MicphoneContral micphone;

    public ReplayRecord replayRecordButton;

    private void ReadCharacterChange(GameObject go) {

        // Bar and view are refreshed before getViewHeight reads the bar size.
        scrollBar.ForceUpdate();
        scrolView.UpdatePosition();

        // Example: with centerY -180, a label at -380 is 200 below it, and with a scrollable
        // height of 1000 the target is 200*2/1000 = 0.4; anything 500 or more below clamps to 1.
        if (go.transform.localPosition.y <= centerY) {
            float dis = centerY - go.transform.localPosition.y;
            moveTo = Mathf.Clamp01(dis * 2 / getViewHeight());
        } else {
            moveTo = 0f;
        }

        // Restarting by name is needed because StopCoroutine(string) only stops coroutines started
        // with the string overload; an unchanged target leaves a running animation alone.
        if (moveTo != oldMoveTo) {
            StopCoroutine("moveContent");
            StartCoroutine("moveContent");
        }
    }

    /// <summary>
    /// Only overwrites the target: a running moveContent loop compares against moveTo every frame,
    /// so this moves its stopping point, but no new animation starts.
    /// </summary>
    public void ValueChange(float value) {
        moveTo = value;
    }

    /// <summary>
    /// Moves the bar by a fixed step each frame, so a move takes about 50 frames whatever its
    /// length; for example, going from 0.1 to 0.5 uses a step of 0.008.
    /// </summary>
    IEnumerator moveContent() {
        oldMoveTo = moveTo;
        float dis = moveTo - scrollBar.value;

        moveStep = Mathf.Abs(dis) / 50f;

        if (dis > 0) {
            // The loop ends as soon as the value passes the target, so it can overshoot by less
            // than one step.
            while (scrollBar.value < moveTo) {
                scrollBar.value = scrollBar.value + moveStep;
                scrollBar.ForceUpdate();
                scrolView.OnScrollBar();
                yield return null;
            }
        } else if (dis < 0) {
            while (scrollBar.value > moveTo) {
                scrollBar.value = scrollBar.value - moveStep;
                scrollBar.ForceUpdate();
                scrolView.OnScrollBar();
                yield return null;
            }
        }
    }

    //to move up move to = 0 ; to move down move to = 1;
    float getViewHeight() {
        // Divides the panel's visible height by the bar's size fraction to get the full scrollable
        // height; for example, a 400-unit view with barSize 0.4 gives 1000.
        float viewHieght = scrolView.gameObject.GetComponent<UIPanel>().GetViewSize().y;
        float scrollHeight = viewHieght / scrollBar.barSize;
        return scrollHeight;
    }


    /// <summary>
    /// Audible reference reading: the main music is muted, any replay stops, and a pending
    /// WaitRecord is cancelled before the microphone stops, so an interrupted take is not saved.
    /// </summary>
    public void PlaySound() {
        GameObject mainMusic = GameObject.FindGameObjectWithTag("MainMusic");
        mainMusic.GetComponent<MuteAudioSource>().SetAudioSourceMuteTemp();
        TextReadContral textReadContral =GetComponentInChildren<TextReadContral>();
        textReadContral.playSound = true;
        textReadContral.PlaySound();
        replayRecordButton.StopPlay();

        StopCoroutine("WaitRecord");
        micphone.StopRecord();
    }

    public void ReadSelf() {
        GameObject mainMusic = GameObject.FindGameObjectWithTag("MainMusic");
        mainMusic.GetComponent<MuteAudioSource>().SetAudioSourceMuteTemp();

        // Nothing happens when CheckMic fails; otherwise the reading plays muted so the text still
        // scrolls while the student reads.
        if (micphone.CheckMic() == true) {
            TextReadContral textReadContral = GetComponentInChildren<TextReadContral>();
            textReadContral.playSound = false;
            textReadContral.PlaySound();

            // Records for the clip length rounded up plus one second; for example, a 12.3 s clip
            // gives 14 s.
            micphone.StartRecord(Mathf.CeilToInt(textReadContral.audio.clip.length) + 1);
            replayRecordButton.StopPlay();

            // Restarting WaitRecord drops any earlier wait, so only the newest take gets saved.
            StopCoroutine("WaitRecord");
            StartCoroutine("WaitRecord");
        }
    }

    /// <summary>
    /// Muted reading with no recording; ReplayRecord calls this so the text follows a replayed
    /// take.
    /// </summary>
    public void ReadSelfNoRecord() {
        GameObject mainMusic = GameObject.FindGameObjectWithTag("MainMusic");
        mainMusic.GetComponent<MuteAudioSource>().SetAudioSourceMuteTemp();

        TextReadContral textReadContral = GetComponentInChildren<TextReadContral>();
        textReadContral.playSound = false;
        textReadContral.PlaySound();

        StopCoroutine("WaitRecord");
        micphone.StopRecord();
    }

    /// <summary>
    /// Polls once per frame until the reading audio stops, then saves the microphone clip under the
    /// poem's id and refreshes the replay button so it appears once the file exists.
    /// </summary>
    IEnumerator WaitRecord() {

        TextReadContral textReadContral = GetComponentInChildren<TextReadContral>();


        while (textReadContral.audio.isPlaying) {
            yield return null;
        }


        micphone.SaveClip(poem.Id);
        replayRecordButton.CheckHasRecord();
    }
    

    // Use this for initialization
    void Start () {
    }

    void OnEnable() {
    }

    /// <summary>
    /// Undoes what the reading modes set up: restores the main music, stops recording and destroys
    /// the cloned content.
    /// </summary>
    void OnDisable() {
        GameObject mainMusic = GameObject.FindGameObjectWithTag("MainMusic");
        mainMusic.GetComponent<MuteAudioSource>().SetAudioSourceUnMuteTemp();
        micphone.StopRecord();
        if (this.content != null) {
            GameObject.Destroy(this.content);
        }
    }

    public void InitPoem() {
        // The manager is looked up from the global object dictionary only when it was not
        // assigned.
        if (this.assetBundleManager == null) {
            assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
        }

        Debug.Log(downloadUrl.Url);
        // The bundle's main asset for this URL is cloned, then placed under contentGameObject with
        // its position and scale reset.
        content = (GameObject)GameObject.Instantiate(assetBundleManager.getAssetBundle(downloadUrl.Url).mainAsset);

        content.transform.parent = contentGameObject.transform;
        content.transform.localPosition = Vector3.zero;
        content.transform.localScale = Vector3.one;

        // Reading progress arrives by SendMessage under this method name, so the string must match
        // ReadCharacterChange.
        content.GetComponent<TextReadContral>().eventReciver = this.gameObject;
        content.GetComponent<TextReadContral>().eventMethod = "ReadCharacterChange";

        // The poem is handed over first because CheckHasRecord builds the record path from it.
        replayRecordButton.poem = poem;
        replayRecordButton.CheckHasRecord();

        // Applies the bar's current value to the view once the new content is in place.
        scrollBar.ForceUpdate();
        scrolView.OnScrollBar();
    }

    public void ResetScollView() {
        this.scrolView.ResetPosition();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
