// The app boots with its global managers, toasts, loading overlay, scene change, quit and mute.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Row type for the sqlite_master query below; its one property carries the selected column, so
    /// it keeps the column's name, name.
    /// </summary>
    public class TableName
    {
        public string name { get; set; }
    }

    /// <summary>
    /// Registry keys of the long-lived managers, in a fixed order. The first test later reads
    /// managers[3], which is the database manager's entry, so inserting a key before it shifts that
    /// index.
    /// </summary>
    static readonly string[] Keys =
    {
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_MOREPRODUCTS, GlobalStaticParameter.GLOBAL_GAMEOBJECT_AUDIOSOURCE,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES, GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE, GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION, GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_JAVADATA, GlobalStaticParameter.GLOBAL_GAMEOBJECT_TIMECENTER,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO, GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT,
    };

    [Fact]
    public void AppStartMakesEachManagerOnceAndTheDatabase()
    {
        // The application is started first, and a probe GlobalBase is added only to reach the
        // managers through its getters.
        Boot.App();
        GlobalBase probe = new GameObject("Probe").AddComponent<GlobalBase>();
        Assert.NotNull(probe.getMoreProductsManager());
        Assert.NotNull(probe.getMuteAudioSourceManager());
        Assert.NotNull(probe.getScenesManager());
        Assert.NotNull(probe.getDBManager());
        Assert.NotNull(probe.getAssetBundleManager());
        Assert.NotNull(probe.getMessageCenter());
        Assert.NotNull(probe.getMissionManager());
        Assert.NotNull(probe.getStudentStatisticsManager());
        Assert.NotNull(probe.getStudentInfoManager());
        List<GameObject> managers = new List<GameObject>();
        foreach (string key in Keys)
        {
            // The NoCheck lookup lets a key with no object become a list entry instead of stopping
            // the loop, so the null check after the loop covers every key at once.
            managers.Add(GlobalParameterDict.getGameObjectValueNoCheck(key));
        }
        Assert.DoesNotContain(null, managers);

        // The database file must exist in the persistent data path before its tables can be listed
        // from sqlite_master.
        string db = Path.Combine(Application.persistentDataPath, "game.db");
        Assert.True(File.Exists(db));
        List<string> tables = new List<string>();
        foreach (TableName table in Boot.Manager<SimpleSQL.SimpleSQLManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER)
            .Query<TableName>("select name from sqlite_master where type='table'"))
        {
            tables.Add(table.name);
        }
        // Each listed table must be present, but extra tables in the file do not fail the test.
        foreach (string table in new[] { "Downloadlog", "Loginlog", "Day", "DictCharacter", "Read", "ProductVersion",
            "ProductInfo", "ProductShow", "Poem", "SystemMessage", "SystemMessageState", "Achievement", "Pinyin",
            "AbilityStatistics", "CharacterStatistics", "AbilityStatisticTimestamp", "CharacterStatisticTimestamp",
            "BookLesson", "TableTimestamp", "PinyinDay" })
        {
            Assert.Contains(table, tables);
        }
        // After start the HashMoveOldData flag reads 1, and no student counts as logged in yet.
        Assert.Equal(1, PlayerPrefs.GetInt("HashMoveOldData"));
        Assert.False(probe.getStudentInfoManager().IsLoginWithOutLogin);

        MoreProductsManager more = probe.getMoreProductsManager();
        AdvertisementManager ad = Boot.Manager<AdvertisementManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT);
        // Products and the advertisement resource load asynchronously, so the scene change waits
        // for a non-empty product list and a ready advertisement.
        Boot.Until(() => more.moreProductsList != null && more.moreProductsList.Count > 0 && ad.resourceReady, "ad and products");

        // Loading the main scene again must not duplicate the managers. Each type must stay
        // single, and the database key must still point at the very object recorded before the
        // load.
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(2);
        Assert.Single(Object.FindObjectsOfType(typeof(StudentInfoManager)));
        Assert.Single(Object.FindObjectsOfType(typeof(DBManager)));
        Assert.Single(Object.FindObjectsOfType(typeof(MessageCenter)));
        Assert.Single(Object.FindObjectsOfType(typeof(LoadingObjContral)));
        Assert.Same(managers[3], GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER));
        Boot.NoErrors();
    }

    [Fact]
    public void ToastsShowInColourAndQueuePastFive()
    {
        Boot.App();
        GlobalBase probe = new GameObject("Probe").AddComponent<GlobalBase>();
        MessageCenter center = probe.getMessageCenter();
        // Both calls go to the one MessageCenter, which sits under the camera; the plain message
        // is drawn green and the error red.
        probe.ShowMessage("保存成功");
        probe.ShowError("密码错误");
        Assert.Same(Boot.Camera.transform, center.transform.parent);
        StringMessageContral[] shown = center.GetComponentsInChildren<StringMessageContral>();
        Assert.Equal(new[] { "保存成功", "密码错误" }, new[] { shown[0].content.text, shown[1].content.text });
        Assert.Equal(Color.green, shown[0].content.color);
        Assert.Equal(Color.red, shown[1].content.color);
        // Five more messages make seven in all. The grid holds five at a time and the other two
        // wait in queueList, which gives the 5 and 2 checked below.
        for (int i = 3; i <= 7; i++)
        {
            probe.ShowMessage("消息" + i);
        }
        Assert.Equal(5, center.stringMessageGrid.GetChildList().size);
        Assert.Equal(2, center.queueList.Count);
        // Queued toasts take the place of those that leave. Once the queue is empty, the last
        // message, 消息7, is on screen, and later every toast has faded out.
        Boot.Until(() => center.queueList.Count == 0, "the queue to drain");
        Assert.Contains("消息7", Boot.Labels(center.gameObject));
        Boot.Until(() => center.GetComponentsInChildren<StringMessageContral>().Length == 0, "the toasts to fade");
        Boot.NoErrors();
    }

    /// <summary>
    /// Target for calls made by name. Answer keeps a request's reply, ShowDayContent keeps the
    /// after-load parameter, and Confirmed overwrites shownDay with a marker.
    /// </summary>
    public class Receiver : MonoBehaviour
    {
        public Hashtable answer;
        public string shownDay;

        /// <summary>
        /// These methods are private because callers reach them by name, not through a typed
        /// reference.
        /// </summary>
        void Answer(Hashtable ret)
        {
            answer = ret;
        }

        void ShowDayContent(string dayId)
        {
            shownDay = dayId;
        }

        void Confirmed()
        {
            shownDay = "confirmed";
        }
    }

    /// <summary>
    /// Builds a request description: "method" names the server call and "callBack" names the
    /// Receiver method that gets the reply Hashtable.
    /// </summary>
    static Hashtable Call(string method)
    {
        Hashtable data = new Hashtable();
        data.Add("method", method);
        data.Add("callBack", "Answer");
        return data;
    }

    [Fact]
    public void GlobalLoadingShowsWhileRequestingAndNetworkErrorsToast()
    {
        Boot.App();
        Receiver receiver = new GameObject("Receiver").AddComponent<Receiver>();
        DataRequestBase request = GamePrefabs.Request(receiver.gameObject, true);
        LoadingObjContral loading = Boot.Manager<LoadingObjContral>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING);
        request.PostToServer<List<MoreProducts>>(receiver.gameObject, Call("getMoreProducts"), DataRequestBase.ServerType.Login);
        // After three frames the request may already have answered. The overlay is checked as
        // visible (alpha 1, requesting text) only if no answer has arrived yet, so a fast reply
        // does not fail the test.
        StandIn.Frames(3);
        if (receiver.answer == null)
        {
            Assert.True(loading.isLoading);
            Assert.Equal(1f, loading.GetComponent<UIPanel>().alpha);
            Assert.StartsWith("数据请求中", loading.processText.text);
        }
        Boot.Until(() => receiver.answer != null, "the answer");
        // A successful reply carries a ServerMessage with Code "1" under "message" and the typed
        // list under "info". After it, the overlay is hidden again at alpha 0.
        Assert.Equal("1", ((ServerMessage)receiver.answer["message"]).Code);
        Assert.NotEmpty((List<MoreProducts>)receiver.answer["info"]);
        Assert.False(loading.isLoading);
        Assert.Equal(0f, loading.GetComponent<UIPanel>().alpha);

        // Pointing the API address at port 1 on the local host makes the next call fail to
        // connect. The failure shows a red network toast, leaves answer null because the callback
        // is never called, and still clears the loading state.
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_APIURL, "127.0.0.1:1");
        receiver.answer = null;
        request.PostToServer<string>(receiver.gameObject, Call("getTask"), DataRequestBase.ServerType.API);
        MessageCenter center = Boot.Manager<MessageCenter>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE);
        Boot.Until(() => Boot.Labels(center.gameObject).Contains("网络连接异常"), "the network error toast");
        Assert.Equal(Color.red, center.GetComponentInChildren<StringMessageContral>().content.color);
        Assert.Null(receiver.answer);
        Assert.False(loading.isLoading);
    }

    [Fact]
    public void StoryThenSceneChangeShowLoadingAndCallTheSceneContralor()
    {
        Boot.App();
        List<float> progress = new List<float>();
        // While the opening story runs, each new value of the loading slider is recorded, skipping
        // repeats, until the main scene is loaded.
        Boot.Until(() =>
        {
            ChangeLoadingValue value = Boot.Find<ChangeLoadingValue>();
            if (value != null && (progress.Count == 0 || progress[progress.Count - 1] != value.slider.value))
            {
                progress.Add(value.slider.value);
            }
            return StandIn.LoadedScene == GlobalStaticParameter.SCENE_MAIN;
        }, "the story to load the main scene");
        // The bar must advance step by step to full: more than ten distinct samples, in
        // non-decreasing order (the list equals its sorted copy), with the last above 0.99.
        Assert.True(progress.Count > 10);
        Assert.Equal(progress.OrderBy(v => v), progress);
        Assert.True(progress[progress.Count - 1] > 0.99f);

        // A Lesson scene is registered whose tagged SceneContralor holds a Receiver, giving the
        // call scheduled after the load a target.
        StandIn.RegisterScene("Lesson", () =>
        {
            GameScenes.BuildBase();
            GameObject contralor = new GameObject("SceneContralor");
            contralor.tag = "SceneContralor";
            contralor.AddComponent<Receiver>();
        });
        ScenesManager scenes = Boot.Manager<ScenesManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES);
        Boot.Until(() => !scenes.isLoadingScene, "the main scene's loading to end");
        // The scheduled call is set only after the earlier load has ended. After the Lesson load
        // it must run ShowDayContent("2") on the scene controller and be cleared to null, so it
        // runs once.
        scenes.executeMethodAfterLoad = "ShowDayContent";
        scenes.param = "2";
        // The component is added to an inactive object so that sceneName, showLoadingScene and
        // time are set before its Unity callbacks run. Activating the object then starts the load
        // after 0.1 s.
        GameObject after = new GameObject("After");
        after.SetActive(false);
        LoadSceneAfter load = after.AddComponent<LoadSceneAfter>();
        load.sceneName = "Lesson";
        load.showLoadingScene = true;
        load.time = 0.1f;
        after.SetActive(true);
        // The check waits until Lesson is loaded and the loading screen's ChangeLoadingValue is
        // gone.
        Boot.Until(() => StandIn.LoadedScene == "Lesson" && Boot.Find<ChangeLoadingValue>() == null, "the lesson scene");
        StandIn.Frames(2);
        Assert.Equal("2", Boot.Find<Receiver>().shownDay);
        Assert.Null(scenes.executeMethodAfterLoad);
        Boot.NoErrors();
    }

    [Fact]
    public void EscapeAsksBeforeQuitAndPressToConfirmNeedsAHold()
    {
        Boot.App();
        // Escape only opens a confirm window under the camera; quitting happens only when its
        // ConfirmButton is clicked.
        StandIn.PressKey(KeyCode.Escape);
        StandIn.Frames(2);
        ConfirmWindow confirm = Boot.Camera.GetComponentInChildren<ConfirmWindow>();
        Assert.Equal("确认退出吗？", confirm.messageLabel.text);
        Assert.False(StandIn.QuitCalled);
        confirm.transform.Find("Window/ConfirmButton").gameObject.SendMessage("OnClick");
        Assert.True(StandIn.QuitCalled);

        Receiver receiver = new GameObject("Receiver").AddComponent<Receiver>();
        GameObject window = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Windows/PressToConfirmWindow"));
        PressToConfirm press = window.GetComponent<PressToConfirm>();
        press.target = receiver.gameObject;
        press.confirmFunction = "Confirmed";
        // A 2 s hold is run as 2 / FrameStep frames, for example 100 frames at a step of 0.02 s.
        // Releasing before the required hold must not call Confirmed.
        GameObject hold = window.transform.Find("Window/HoldButton").gameObject;
        hold.SendMessage("OnPress", true);
        StandIn.Frames((int)(2 / StandIn.FrameStep));
        hold.SendMessage("OnPress", false);
        StandIn.Frames(2);
        Assert.NotEqual("confirmed", receiver.shownDay);
        // After a second press, holding continues until Confirmed runs, and by then holdTime is
        // above 3 s.
        hold.SendMessage("OnPress", true);
        Boot.Until(() => receiver.shownDay == "confirmed", "the 3 s hold");
        Assert.True(press.holdTime > 3f);
        Boot.NoErrors();
    }

    [Fact]
    public void MuteToggleSwitchesTheMusicAndTheStateIsShared()
    {
        Boot.App();
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(3);
        // The music object is found by tag after the scene has run a few frames. It starts unmuted
        // with its toggle on.
        MuteAudioSource music = GameObject.FindGameObjectWithTag("MainMusic").GetComponent<MuteAudioSource>();
        Assert.False(music.audioSource.mute);
        Assert.True(music.toggle.value);
        // Clicking the toggle mutes the source, turns the toggle off, and stores true under the
        // MainMusic key of the global dictionary.
        music.toggle.gameObject.SendMessage("OnClick");
        Assert.True(music.audioSource.mute);
        Assert.False(music.toggle.value);
        Assert.Equal(true, GlobalParameterDict.getValue("MainMusic"));

        // The reloaded scene's new music object reads that stored state and starts muted.
        // SetUnMuteByFlag with the same key then unmutes it and turns its toggle back on.
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(3);
        music = GameObject.FindGameObjectWithTag("MainMusic").GetComponent<MuteAudioSource>();
        Assert.True(music.audioSource.mute);
        Boot.Manager<MuteAudioSourceManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_AUDIOSOURCE).SetUnMuteByFlag("MainMusic");
        Assert.False(music.audioSource.mute);
        Assert.True(music.toggle.value);
        Boot.NoErrors();
    }
    [Fact]
    public void HostReportsAMistypedCommandAndReadsOn()
    {
        Boot.App();
        // The console streams are swapped so Program.Main reads a script and writes into a buffer.
        // The finally block restores the originals even if Main throws, so later output does not
        // go into the buffer.
        TextReader stdin = System.Console.In;
        TextWriter stdout = System.Console.Out;
        StringWriter output = new StringWriter();
        // The script holds five commands: the first four are meant to be rejected and the last,
        // wait 0.1, accepted.
        System.Console.SetIn(new StringReader("wait soon\nkey NoSuchKey\ndraw 10\nclick UI Root/Camera/UserButton#x\nwait 0.1\n"));
        System.Console.SetOut(output);
        try
        {
            Program.Main(new string[0]);
        }
        finally
        {
            System.Console.SetIn(stdin);
            System.Console.SetOut(stdout);
        }
        // Output is split into lines, with carriage returns trimmed and blank lines dropped. That
        // leaves six lines: four starting with "bad command: ", then ok for the wait, then bye.
        string[] lines = output.ToString().Split('\n').Select(line => line.TrimEnd('\r')).Where(line => line != "").ToArray();
        Assert.Equal(6, lines.Length);
        Assert.All(lines.Take(4), line => Assert.StartsWith("bad command: ", line));
        Assert.Equal(new[] { "ok", "bye" }, lines.Skip(4));
    }
}
