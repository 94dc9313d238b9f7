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
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_STUDY_CARD, () => BuildStudy(CardStep, ReadStep, SentenceGameStep));
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_ASSOCIATE_CARD, () => BuildStudy(AssociateStep, ReadStep, SentenceGameStep));
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_SITUATION_CARD, () => BuildStudy(SituationStep));
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_GAME, () => BuildStudy(SentenceGameStep));
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_STRUCTURE_CARD, () => BuildStudy(StructureStep));
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_INTELLECT_GAME, () => BuildStudy());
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

        ShowObject dict = GamePrefabs.Child<ShowObject>(camera, "DictButton");
        dict.showPrefab = GamePrefabs.DictWindow();
        dict.checkLogin = true;
        GamePrefabs.Label(dict.gameObject, "Label", "字典");
        dict.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(dict, "ShowNoRet"));

        ShowObject review = GamePrefabs.Child<ShowObject>(camera, "DIYReviewButton");
        review.showPrefab = GamePrefabs.DIYReviewWindow();
        review.checkLogin = true;
        GamePrefabs.Label(review.gameObject, "Label", "自选复习");
        review.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(review, "ShowNoRet"));

        ShowObject junior = GamePrefabs.Child<ShowObject>(camera, "JuniorButton");
        junior.showPrefab = GamePrefabs.JuniorDayListWindow();
        junior.checkLogin = true;
        GamePrefabs.Label(junior.gameObject, "Label", "课本同步");
        junior.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(junior, "ShowNoRet"));
        dayContent.buttonList.Add(start.gameObject);
        dayContent.buttonList.Add(progress.gameObject);
    }

    /// <summary>A study scene: Escape returns to the main scene; the process controller with its steps in order,
    /// Next/Pre, and the score window (a scene whose screens are not here yet has none).</summary>
    public static void BuildStudy(params System.Func<GameObject, InitDataBase>[] steps)
    {
        GameObject camera = BuildBase();
        LoadSceneByESC back = GamePrefabs.Child<LoadSceneByESC>(camera, "Back");
        back.loadScene = GlobalStaticParameter.SCENE_MAIN;
        back.showLoadingScene = true;
        if (steps.Length == 0)
        {
            return;
        }
        ProcessContralBase process = GamePrefabs.Child<ProcessContralBase>(camera, "Process");
        foreach (System.Func<GameObject, InitDataBase> step in steps)
        {
            process.steps.Add(step(process.gameObject));
        }
        process.nextButton = GamePrefabs.Button(process.gameObject, "NextButton", process, "Next").gameObject;
        process.preButton = GamePrefabs.Button(process.gameObject, "PreButton", process, "Pre").gameObject;
        process.scoresContral = GamePrefabs.Child<ScoresContral>(process.gameObject, "Scores");
        GameObject window = StandIn.NewChild(process.scoresContral.gameObject, "ScoreWindow");
        window.SetActive(false);
        process.scoresContral.scoreWindow = window;
        process.scoresContral.scoreLabel = GamePrefabs.Label(window, "Score");
        for (int i = 1; i <= 3; i++)
        {
            process.scoresContral.stars.Add(GamePrefabs.Child<UISprite>(window, "Star" + i).gameObject);
        }
        GamePrefabs.Button(window, "FinishButton", process, "Finish");
    }

    /// <summary>A step object, inactive until the process controller shows it.</summary>
    static T Step<T>(GameObject process, string name) where T : InitDataBase
    {
        GameObject go = StandIn.NewChild(process, name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    static InitDataBase CardStep(GameObject process)
    {
        return CharacterButtons(Step<CharacterCardStudyWindowContral>(process, "CardStep"), GamePrefabs.CardWindow(), CharacterStudyButtonContral.StudyType.Card);
    }

    static InitDataBase SituationStep(GameObject process)
    {
        return CharacterButtons(Step<CharacterCardStudyWindowContral>(process, "SituationStep"), GamePrefabs.SituationWindow(), CharacterStudyButtonContral.StudyType.Situation);
    }

    static CharacterCardStudyWindowContral CharacterButtons(CharacterCardStudyWindowContral step, GameObject window, CharacterStudyButtonContral.StudyType type)
    {
        step.showObject = GamePrefabs.Child<ShowObject>(step.gameObject, "Show");
        step.showObject.showPrefab = window;
        step.showObject.parentObj = step.gameObject;
        step.grid = GamePrefabs.Child<UIGrid>(step.gameObject, "Grid");
        step.itemPrefab = GamePrefabs.StudyButton(type);
        step.prePrefab = GamePrefabs.Arrow("Pre");
        step.nextPrefab = GamePrefabs.Arrow("Next");
        return step;
    }

    static InitDataBase AssociateStep(GameObject process)
    {
        CharacterAssociateStudyWindowContral step = Step<CharacterAssociateStudyWindowContral>(process, "AssociateStep");
        step.showObject = GamePrefabs.Child<ShowObject>(step.gameObject, "Show");
        step.showObject.showPrefab = GamePrefabs.AssociateWindow();
        step.showObject.parentObj = step.gameObject;
        step.grid = GamePrefabs.Child<UIGrid>(step.gameObject, "Grid");
        step.itemPrefab = GamePrefabs.StudyButton(CharacterStudyButtonContral.StudyType.Assicuate);
        step.prePrefab = GamePrefabs.Arrow("Pre");
        step.nextPrefab = GamePrefabs.Arrow("Next");
        return step;
    }

    /// <summary>结构识字: the day's characters as buttons; the structure window shows the one clicked.</summary>
    static InitDataBase StructureStep(GameObject process)
    {
        CharacterStructureStudyWindow step = Step<CharacterStructureStudyWindow>(process, "StructureStep");
        step.showObject = GamePrefabs.Child<ShowObject>(step.gameObject, "Show");
        step.showObject.showPrefab = GamePrefabs.CharacterStructureWindow();
        step.showObject.parentObj = step.gameObject;
        step.grid = GamePrefabs.Child<UIGrid>(step.gameObject, "Grid");
        step.itemPrefab = GamePrefabs.StudyButton(CharacterStudyButtonContral.StudyType.Structure);
        step.prePrefab = GamePrefabs.Arrow("Pre");
        step.nextPrefab = GamePrefabs.Arrow("Next");
        return step;
    }

    static InitDataBase ReadStep(GameObject process)
    {
        CharacterReadStudyWindowContral step = Step<CharacterReadStudyWindowContral>(process, "ReadStep");
        step.grid = GamePrefabs.Child<UIGrid>(step.gameObject, "Grid");
        step.itemPrefab = GamePrefabs.ReadButton();
        step.downloadBase = GamePrefabs.Child<DownLoadBase>(step.gameObject, "Download");
        return step;
    }

    /// <summary>组句: the question (a sentence with one section blank) and the answer options.</summary>
    static InitDataBase SentenceGameStep(GameObject process)
    {
        SentenceGameWindowContral step = Step<SentenceGameWindowContral>(process, "SentenceGameStep");
        step.gameObject.AddComponent<AudioSource>();
        step.downloadBase = GamePrefabs.Child<DownLoadBase>(step.gameObject, "Download");
        CharacterQuestionBase question = GamePrefabs.Child<CharacterQuestionBase>(step.gameObject, "Question");
        question.audioSource = question.gameObject.AddComponent<AudioSource>();
        question.stepLabel = GamePrefabs.Label(question.gameObject, "Step");
        UILabel[] sections = new UILabel[4];
        for (int i = 0; i < 4; i++)
        {
            sections[i] = GamePrefabs.Label(GamePrefabs.Child<UISprite>(question.gameObject, "Section" + (i + 1)).gameObject, "Label");
        }
        question.sentenceSect1Label = sections[0];
        question.sentenceSect2Label = sections[1];
        question.sentenceSect3Label = sections[2];
        question.sentenceSect4Label = sections[3];
        step.nowQuestion = question;
        step.answersBase = GamePrefabs.Child<CharacterAnswersBase>(step.gameObject, "Answers");
        step.answersBase.grid = GamePrefabs.Child<UIGrid>(step.answersBase.gameObject, "Grid");
        step.answersBase.itemPrefab = GamePrefabs.AnswerItem();
        step.animContralBase = GamePrefabs.Rewards(step.gameObject);
        return step;
    }
}
