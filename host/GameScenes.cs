// Host example: the scenes Unity would load. Every scene holds the UI camera tagged MainCamera and the
// InitGlobalGameObject object with its tag (the global managers are made or found there).
using UnityEngine;

public static class GameScenes
{
    public const string First = "Start";

    public static void RegisterAll()
    {
        StandIn.RegisterScene(First, BuildFirst);
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_MAIN, BuildMain);
    }

    /// <summary>UI root and camera, then the global managers.</summary>
    public static GameObject BuildBase()
    {
        GameObject root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        GameObject camera = new GameObject("Camera");
        camera.tag = "MainCamera";
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        camera.AddComponent<QuitContral>();
        GameObject init = new GameObject("InitGlobalGameObject");
        init.tag = GlobalStaticParameter.GLOBAL_TAG_GLOBALINIT;
        init.AddComponent<InitGlobalGameObject>();
        return camera;
    }

    /// <summary>The opening story: its pages play one after another, then the main scene loads.</summary>
    public static void BuildFirst()
    {
        GameObject camera = BuildBase();
        GameObject story = new GameObject("Story");
        story.SetActive(false);
        story.transform.parent = camera.transform;
        StoryControl control = story.AddComponent<StoryControl>();
        control.totalLabel = GamePrefabs.Label(story, "Total");
        control.pageLabel = GamePrefabs.Label(story, "Page");
        string[] texts = { "小朋友，我们一起来认字吧！", "每天认识几个新汉字。" };
        for (int i = 0; i < texts.Length; i++)
        {
            GameObject page = new GameObject("Page" + (i + 1));
            page.transform.parent = story.transform;
            page.AddComponent<UIPanel>();
            StoryPage storyPage = page.AddComponent<StoryPage>();
            storyPage.storyControl = control;
            storyPage.clip = Resources.Load("Sound/Story/" + (i + 1)) as AudioClip;
            GamePrefabs.Label(page, "Text", texts[i]);
            page.SetActive(false);
        }
        story.SetActive(true);
    }

    /// <summary>The main scene: its own content comes with the screens that live there.</summary>
    public static void BuildMain()
    {
        GameObject camera = BuildBase();
        GameObject contralor = new GameObject("SceneContralor");
        contralor.tag = "SceneContralor";
        GameObject music = new GameObject("MainMusic");
        music.SetActive(false);
        music.tag = "MainMusic";
        music.transform.parent = camera.transform;
        music.AddComponent<AudioSource>().clip = Resources.Load("Sound/Music/main") as AudioClip;
        MuteAudioSource mute = music.AddComponent<MuteAudioSource>();
        mute.audioSource = music.GetComponent<AudioSource>();
        mute.audioSourceFlag = "MainMusic";
        mute.toggle = GamePrefabs.Child<UIToggle>(music, "MusicToggle");
        mute.toggle.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(mute, "ChangeAudioSourceMute"));
        music.SetActive(true);
        ShowObject user = GamePrefabs.Child<ShowObject>(camera, "UserButton");
        user.showPrefab = GamePrefabs.UserCenterWindow();
        user.checkLogin = true;
        GamePrefabs.Label(user.gameObject, "Label", "个人中心");
        user.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(user, "ShowNoRet"));
        ShowObject setting = GamePrefabs.Child<ShowObject>(camera, "SettingButton");
        setting.showPrefab = GamePrefabs.SettingWindow();
        setting.checkLogin = true;
        GamePrefabs.Label(setting.gameObject, "Label", "设置");
        setting.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(setting, "ShowNoRet"));
        ShowObject more = GamePrefabs.Child<ShowObject>(camera, "MoreProductsButton");
        more.showPrefab = GamePrefabs.MoreProductsWindow();
        GamePrefabs.Label(more.gameObject, "Label", "更多产品");
        more.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(more, "ShowNoRet"));
        more.gameObject.AddComponent<RemoveAtPlatform>();
        BuildVersionCheck(camera);
        TipsShowControl tips = GamePrefabs.Child<TipsShowControl>(camera, "ParentTips");
        tips.showLabel = GamePrefabs.Label(tips.gameObject, "Label");
        GameObject decorationObj = StandIn.NewChild(camera, "Decoration");
        decorationObj.SetActive(false);
        RandomShowObject decoration = decorationObj.AddComponent<RandomShowObject>();
        foreach (string name in new[] { "Sun", "Cloud", "Rainbow" })
        {
            decoration.objectList.Add(GamePrefabs.Child<UISprite>(decoration.gameObject, name).gameObject);
        }
        decoration.gameObject.SetActive(true);
    }

    /// <summary>The start-up version check: a newer version shows its download window and the "new" badge.</summary>
    static void BuildVersionCheck(GameObject camera)
    {
        GameObject checkObj = StandIn.NewChild(camera, "VersionCheck");
        checkObj.SetActive(false);
        versionCheckContral check = checkObj.AddComponent<versionCheckContral>();
        check.remoteDataManager = GamePrefabs.RemoteData(checkObj);
        check.showDownloadWindow = GamePrefabs.Child<ShowObject>(checkObj, "ShowDownload");
        check.showDownloadWindow.showPrefab = GamePrefabs.VersionDownloadWindow();
        check.isShowDownloadWindow = true;
        GameObject badge = StandIn.NewChild(checkObj, "NewVersion");
        badge.AddComponent<UIPanel>().alpha = 0;
        ViewBase view = badge.AddComponent<ViewBase>();
        view.enabled = false;
        GamePrefabs.Label(badge, "Label", "新版本");
        check.eventList.Add(new EventDelegate(view, "Show"));
        check.noEventList.Add(new EventDelegate(view, "Close"));
        checkObj.SetActive(true);
    }
}
