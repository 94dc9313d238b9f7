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
        foreach (string scene in new[] { GlobalStaticParameter.SCENE_STUDY_CARD, GlobalStaticParameter.SCENE_ASSOCIATE_CARD,
            GlobalStaticParameter.SCENE_STRUCTURE_CARD, GlobalStaticParameter.SCENE_SITUATION_CARD, GlobalStaticParameter.SCENE_GAME,
            GlobalStaticParameter.SCENE_INTELLECT_GAME })
        {
            StandIn.RegisterScene(scene, BuildStudy);
        }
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
        contralor.AddComponent<DataRequestBase>();
        DayContentObjectContral dayContent = contralor.AddComponent<DayContentObjectContral>();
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

        ShowObject start = GamePrefabs.Child<ShowObject>(camera, "StartButton");
        start.showPrefab = GamePrefabs.DayListWindow();
        start.checkLogin = true;
        GamePrefabs.Label(start.gameObject, "Label", "开始学习");
        start.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(start, "ShowNoRet"));
        StartButtonContral reminder = start.gameObject.AddComponent<StartButtonContral>();
        reminder.anim = start.gameObject.AddComponent<AnimBase>();
        TweenScale beat = start.gameObject.AddComponent<TweenScale>();
        beat.enabled = false;
        beat.tweenGroup = 99;
        beat.style = UITweener.Style.PingPong;
        reminder.unStudyFlag = GamePrefabs.Label(start.gameObject, "UnStudyFlag", "今天还没学哦").gameObject;
        reminder.unStudyFlag.SetActive(false);

        ShowObject progress = GamePrefabs.Child<ShowObject>(camera, "ProgressButton");
        progress.showPrefab = GamePrefabs.ProgressWindow();
        progress.checkLogin = true;
        GamePrefabs.Label(progress.gameObject, "Label", "学习报告");
        progress.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(progress, "ShowNoRet"));
        ShowObject junior = GamePrefabs.Child<ShowObject>(camera, "JuniorButton");
        junior.showPrefab = GamePrefabs.JuniorDayListWindow();
        junior.checkLogin = true;
        GamePrefabs.Label(junior.gameObject, "Label", "课本同步");
        junior.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(junior, "ShowNoRet"));
        dayContent.buttonList.Add(start.gameObject);
        dayContent.buttonList.Add(progress.gameObject);
    }

    /// <summary>A study scene: the study itself comes with its screens; Escape returns to the main scene.</summary>
    public static void BuildStudy()
    {
        GameObject camera = BuildBase();
        LoadSceneByESC back = GamePrefabs.Child<LoadSceneByESC>(camera, "Back");
        back.loadScene = GlobalStaticParameter.SCENE_MAIN;
        back.showLoadingScene = true;
    }
}
