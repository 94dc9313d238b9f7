// Host example: the scenes Unity would load. Every scene holds the UI camera tagged MainCamera and the
// InitGlobalGameObject object with its tag (the global managers are made or found there).
using UnityEngine;

/// <summary>
/// Registers every scene and mini-game bundle with StandIn and builds each scene's objects in code.
/// Each scene builder starts from BuildBase and hangs its content under the returned camera.
/// Controller fields and click targets are wired here before the objects are activated.
/// </summary>
public static class GameScenes
{
    /// <summary>
    /// The opening scene's name is kept here, while every other scene name comes from
    /// GlobalStaticParameter; RegisterAll pairs it with BuildFirst.
    /// </summary>
    public const string First = "Start";

    public static void RegisterAll()
    {
        // Each registration passes a builder, not built objects, so nothing in a scene exists
        // until its builder runs. The lambdas fix each study scene's steps: their order is the
        // order they are added to process.steps. For example, the study-card scene gets card,
        // read, then sentence game at indices 0, 1 and 2.
        StandIn.RegisterScene(First, BuildFirst);
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_MAIN, BuildMain);
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_STUDY_CARD, () => BuildStudy(CardStep, ReadStep, SentenceGameStep));
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_ASSOCIATE_CARD, () => BuildStudy(AssociateStep, ReadStep, SentenceGameStep));
        // The situation, game and structure scenes each get a single step, so every BuildStudy
        // call here passes at least one.
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_SITUATION_CARD, () => BuildStudy(SituationStep));
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_GAME, () => BuildStudy(SentenceGameStep));
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_STRUCTURE_CARD, () => BuildStudy(StructureStep));
        StandIn.RegisterScene(GlobalStaticParameter.SCENE_INTELLECT_GAME, BuildIntellectGame);
        // Unlike the scenes, the bundle prefabs are created right now, because RegisterGameBundles
        // calls each bundle builder while registering.
        RegisterGameBundles();
    }

    /// <summary>UI root and camera, then the global managers.</summary>
    public static GameObject BuildBase()
    {
        // The root carries UIRoot and the camera is parented under it. The camera, not the root,
        // is what is returned, so every scene's content ends up under the camera.
        GameObject root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        GameObject camera = new GameObject("Camera");
        // The MainCamera tag is what Unity's Camera.main looks for.
        camera.tag = "MainCamera";
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        camera.AddComponent<QuitContral>();
        // The global-init object is left at top level, outside the UI root, and gets its tag from
        // GlobalStaticParameter.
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
        // Two texts give two pages, Page1 and Page2, whose clips come from Sound/Story/1 and
        // Sound/Story/2. The as-cast yields null when such a resource is missing or is not an
        // AudioClip.
        string[] texts = { "小朋友，我们一起来认字吧！", "每天认识几个新汉字。" };
        for (int i = 0; i < texts.Length; i++)
        {
            GameObject page = new GameObject("Page" + (i + 1));
            page.transform.parent = story.transform;
            page.AddComponent<UIPanel>();
            StoryPage storyPage = page.AddComponent<StoryPage>();
            // Every page points back to the one shared StoryControl.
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
        // The scene controller is found by the tag SceneContralor. It holds the data request and
        // the DayContentObjectContral, which receives the start and progress buttons further down.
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
        // The flag is the same string as the object's tag.
        mute.audioSourceFlag = "MainMusic";
        mute.toggle = GamePrefabs.Child<UIToggle>(music, "MusicToggle");
        // EventDelegate finds ChangeAudioSourceMute on the mute component by its name, so the
        // string must match that method.
        mute.toggle.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(mute, "ChangeAudioSourceMute"));
        music.SetActive(true);
        // This button gets the same settings Entry gives: a login-checked ShowObject with a label,
        // whose click calls ShowNoRet.
        ShowObject user = GamePrefabs.Child<ShowObject>(camera, "UserButton");
        user.showPrefab = GamePrefabs.UserCenterWindow();
        user.checkLogin = true;
        GamePrefabs.Label(user.gameObject, "Label", "个人中心");
        user.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(user, "ShowNoRet"));
        Entry(camera, "StatisticsButton", "学习统计", GamePrefabs.StatisticsWindow());
        Entry(camera, "StoreButton", "商城", GamePrefabs.GoodListWindow());
        // Entry returns the ShowObject, which lets callers add more components to the same button,
        // like RemoveIfVIP here.
        Entry(camera, "VIPButton", "升级VIP", GamePrefabs.VIPInfoWindow()).gameObject.AddComponent<RemoveIfVIP>();
        Entry(camera, "PoemButton", "古诗", GamePrefabs.PoemListWindow());
        ShowObject start = Entry(camera, "StartButton", "开始学习", GamePrefabs.DayListWindow());
        StartButtonContral reminder = start.gameObject.AddComponent<StartButtonContral>();
        // The reminder gets an AnimBase and a scale tween on the start button itself. The tween is
        // disabled so it does not play on load; PingPong makes it scale back and forth once it is
        // enabled.
        reminder.anim = start.gameObject.AddComponent<AnimBase>();
        TweenScale beat = start.gameObject.AddComponent<TweenScale>();
        beat.enabled = false;
        beat.tweenGroup = 99;
        beat.style = UITweener.Style.PingPong;
        // Label returns a UILabel; its GameObject is stored as the flag and hidden straight away.
        reminder.unStudyFlag = GamePrefabs.Label(start.gameObject, "UnStudyFlag", "今天还没学哦").gameObject;
        reminder.unStudyFlag.SetActive(false);

        ShowObject progress = Entry(camera, "ProgressButton", "学习报告", GamePrefabs.ProgressWindow());
        Entry(camera, "DictButton", "字典", GamePrefabs.DictWindow());
        Entry(camera, "DIYReviewButton", "自选复习", GamePrefabs.DIYReviewWindow());
        Entry(camera, "JuniorButton", "课本同步", GamePrefabs.JuniorDayListWindow());
        // Of all the entries, only the start and progress buttons are added to
        // dayContent.buttonList.
        dayContent.buttonList.Add(start.gameObject);
        dayContent.buttonList.Add(progress.gameObject);
        Entry(camera, "MiniGameButton", "趣味游戏", GamePrefabs.MiniGameListWindow());
        Entry(camera, "SettingButton", "设置", GamePrefabs.SettingWindow());
        // checkLogin is not set here, so this button keeps ShowObject's default. It also carries
        // RemoveAtPlatform.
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

    /// <summary>A button of the main scene that opens a window for a logged-in student (the upgrade one hides for VIPs).</summary>
    static ShowObject Entry(GameObject camera, string name, string text, GameObject window)
    {
        // Wires the ShowObject that Child returns for the button name: window prefab, login check,
        // label text, and a click that calls ShowNoRet by name.
        ShowObject show = GamePrefabs.Child<ShowObject>(camera, name);
        show.showPrefab = window;
        show.checkLogin = true;
        GamePrefabs.Label(show.gameObject, "Label", text);
        show.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(show, "ShowNoRet"));
        return show;
    }

    /// <summary>A study scene: Escape returns to the main scene; the process controller with its steps in order,
    /// Next/Pre, and the score window (a scene whose screens are not here yet has none).</summary>
    public static void BuildStudy(params System.Func<GameObject, InitDataBase>[] steps)
    {
        GameObject camera = BuildBase();
        // Escape is set up before the empty check, so a scene without steps still returns to the
        // main scene, through the loading scene.
        LoadSceneByESC back = GamePrefabs.Child<LoadSceneByESC>(camera, "Back");
        back.loadScene = GlobalStaticParameter.SCENE_MAIN;
        back.showLoadingScene = true;
        if (steps.Length == 0)
        {
            return;
        }
        ProcessContralBase process = GamePrefabs.Child<ProcessContralBase>(camera, "Process");
        // Each step builder gets the process object as parent, and its result is appended in
        // argument order.
        foreach (System.Func<GameObject, InitDataBase> step in steps)
        {
            process.steps.Add(step(process.gameObject));
        }
        // The buttons call Next and Pre on the process controller by name; only the GameObjects
        // are kept in its fields.
        process.nextButton = GamePrefabs.Button(process.gameObject, "NextButton", process, "Next").gameObject;
        process.preButton = GamePrefabs.Button(process.gameObject, "PreButton", process, "Pre").gameObject;
        // In study scenes the score window's single button calls Finish.
        ScoreWindow(process, "FinishButton", "Finish");
    }

    /// <summary>The score counter of a process controller and its window: score, stars and one button.</summary>
    static void ScoreWindow(ProcessContralBase process, string button, string method)
    {
        // The parameter type is ProcessContralBase, and BuildIntellectGame passes a
        // MiniGameMainContral, so both controllers share this score wiring. The score window is a
        // child of the Scores object and starts inactive.
        process.scoresContral = GamePrefabs.Child<ScoresContral>(process.gameObject, "Scores");
        GameObject window = StandIn.NewChild(process.scoresContral.gameObject, "ScoreWindow");
        window.SetActive(false);
        process.scoresContral.scoreWindow = window;
        process.scoresContral.scoreLabel = GamePrefabs.Label(window, "Score");
        // The stars go in as Star1, Star2 and Star3, at list indices 0 to 2.
        for (int i = 1; i <= 3; i++)
        {
            process.scoresContral.stars.Add(GamePrefabs.Child<UISprite>(window, "Star" + i).gameObject);
        }
        // This button calls the given method on the controller: Finish for study scenes, Next for
        // the mini-game scene.
        GamePrefabs.Button(window, button, process, method);
    }


    /// <summary>A step object, inactive until the process controller shows it.</summary>
    static T Step<T>(GameObject process, string name) where T : InitDataBase
    {
        // The object is made inactive before T is added, so T's Awake waits until the process
        // controller activates it, after the caller has filled its fields.
        GameObject go = StandIn.NewChild(process, name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    static InitDataBase CardStep(GameObject process)
    {
        // CardStep and SituationStep differ only in object name, window prefab and StudyType; both
        // go through CharacterButtons.
        return CharacterButtons(Step<CharacterCardStudyWindowContral>(process, "CardStep"), GamePrefabs.CardWindow(), CharacterStudyButtonContral.StudyType.Card);
    }

    static InitDataBase SituationStep(GameObject process)
    {
        return CharacterButtons(Step<CharacterCardStudyWindowContral>(process, "SituationStep"), GamePrefabs.SituationWindow(), CharacterStudyButtonContral.StudyType.Situation);
    }

    /// <summary>
    /// Sets a card-type step's ShowObject with the step as parentObj, its grid, the study button
    /// prefab for the type, and the Pre and Next arrow prefabs. It returns the same step.
    /// </summary>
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
        // The association step repeats CharacterButtons' wiring by hand because its component type
        // is not the one CharacterButtons takes.
        CharacterAssociateStudyWindowContral step = Step<CharacterAssociateStudyWindowContral>(process, "AssociateStep");
        step.showObject = GamePrefabs.Child<ShowObject>(step.gameObject, "Show");
        step.showObject.showPrefab = GamePrefabs.AssociateWindow();
        step.showObject.parentObj = step.gameObject;
        step.grid = GamePrefabs.Child<UIGrid>(step.gameObject, "Grid");
        // Assicuate is the enum member's own spelling.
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
        // The read step has no ShowObject and no arrows: only a grid of read buttons and a
        // download helper.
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
        // The step gets its own AudioSource, not stored in a field. The question gets a second
        // one, kept in question.audioSource.
        step.gameObject.AddComponent<AudioSource>();
        step.downloadBase = GamePrefabs.Child<DownLoadBase>(step.gameObject, "Download");
        CharacterQuestionBase question = GamePrefabs.Child<CharacterQuestionBase>(step.gameObject, "Question");
        question.audioSource = question.gameObject.AddComponent<AudioSource>();
        question.stepLabel = GamePrefabs.Label(question.gameObject, "Step");
        // There are four section labels, each a Label under the sprites Section1 to Section4.
        // sections[0] goes to sentenceSect1Label and so on, so the array order must follow the
        // section numbers.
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
        // Answer options are instances of AnswerItem laid out in the Answers grid.
        step.answersBase = GamePrefabs.Child<CharacterAnswersBase>(step.gameObject, "Answers");
        step.answersBase.grid = GamePrefabs.Child<UIGrid>(step.answersBase.gameObject, "Grid");
        step.answersBase.itemPrefab = GamePrefabs.AnswerItem();
        step.animContralBase = GamePrefabs.Rewards(step.gameObject);
        return step;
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
        // The badge starts hidden twice over: its panel alpha is 0 and its ViewBase is disabled.
        badge.AddComponent<UIPanel>().alpha = 0;
        ViewBase view = badge.AddComponent<ViewBase>();
        view.enabled = false;
        GamePrefabs.Label(badge, "Label", "新版本");
        // The badge is driven only through these two lists, one showing it and the other closing
        // it; nothing else in this file touches it.
        check.eventList.Add(new EventDelegate(view, "Show"));
        check.noEventList.Add(new EventDelegate(view, "Close"));
        checkObj.SetActive(true);
    }

    /// <summary>The mini-game scene: Escape returns to the main scene; the controller with the question timer, the
    /// score window (Next goes on to the next game) and one object for each game, hidden until its turn.</summary>
    public static void BuildIntellectGame()
    {
        GameObject camera = BuildBase();
        // Escape works as in BuildStudy: back to the main scene through the loading scene.
        LoadSceneByESC back = GamePrefabs.Child<LoadSceneByESC>(camera, "Back");
        back.loadScene = GlobalStaticParameter.SCENE_MAIN;
        back.showLoadingScene = true;
        GameObject root = StandIn.NewChild(camera, "MiniGame");
        root.SetActive(false);
        MiniGameMainContral main = root.AddComponent<MiniGameMainContral>();
        main.downloadService = GamePrefabs.Child<DownLoadBase>(root, "Download");
        // One TimeCount, with a UILabel added for its text, is shared by all games.
        TimeCount timeCount = GamePrefabs.Child<TimeCount>(root, "Time");
        timeCount.label = timeCount.gameObject.AddComponent<UILabel>();
        ScoreWindow(main, "NextButton", "Next");
        // Games are listed in this order: Connection, DailySort, Description, FindDifferent,
        // FindSame, ColorGraphics.
        main.games = new System.Collections.Generic.List<GameBaseContral>
        {
            ConnectionGame(root), DailySortGame(root), DescriptionGame(root), FindDifferentGame(root), FindSameGame(root), ColorGame(root),
        };
        foreach (GameBaseContral game in main.games)
        {
            // Every game gets the same TimeCount instance as its timer.
            game.timeCount = timeCount;
        }
        root.SetActive(true);
    }

    /// <summary>A game's object (hidden until the controller gives it its game): its title sprite and voice.</summary>
    static T Game<T>(GameObject parent, string name, MiniGameMainContral.Type type) where T : GameBaseContral
    {
        // The game object is inactive before the AudioSource and T are added, so T's Awake waits
        // until the controller activates it. The type tells the controller which game this is, and
        // the title object gets a UISprite.
        GameObject go = StandIn.NewChild(parent, name);
        go.SetActive(false);
        go.AddComponent<AudioSource>();
        T game = go.AddComponent<T>();
        game.type = type;
        game.title = GamePrefabs.Child<GameTitle>(go, "Title");
        game.title.gameObject.AddComponent<UISprite>();
        return game;
    }

    /// <summary>
    /// Returns the child component with a BoxCollider added, since NGUI only delivers clicks and
    /// drags to objects that have a collider.
    /// </summary>
    static T Clickable<T>(GameObject parent, string name) where T : Component
    {
        T item = GamePrefabs.Child<T>(parent, name);
        item.gameObject.AddComponent<BoxCollider>();
        return item;
    }

    /// <summary>
    /// On click, UIButtonMessage sends functionName to target by name with Unity's SendMessage, so
    /// the method name must match one on the target's components.
    /// </summary>
    static void Message(GameObject item, GameObject target, string method)
    {
        UIButtonMessage message = item.AddComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = method;
    }

    static GameBaseContral ConnectionGame(GameObject parent)
    {
        ConnectionMainContral game = Game<ConnectionMainContral>(parent, "Connection", MiniGameMainContral.Type.Connection);
        game.desLabel = GamePrefabs.Label(game.gameObject, "Des");
        game.grid1 = GamePrefabs.Child<UIGrid>(game.gameObject, "Left");
        game.grid2 = GamePrefabs.Child<UIGrid>(game.gameObject, "Right");
        game.lineTool = GamePrefabs.Child<LineTool>(game.gameObject, "Lines");
        // The connection item is made with NewPrefab, not as a child of the game. The game keeps
        // it as itemPrefab and fills its Left and Right grids from it.
        GameObject item = StandIn.NewPrefab("Item");
        ConnectionItem connection = item.AddComponent<ConnectionItem>();
        connection.showSprite = GamePrefabs.Child<UI2DSprite>(item, "Picture");
        item.AddComponent<UIToggle>();
        item.AddComponent<BoxCollider>();
        // Clicking an item calls AddToCheck on its ConnectionItem; the toggle and collider sit on
        // the same object.
        item.AddComponent<UIButton>().onClick.Add(new EventDelegate(connection, "AddToCheck"));
        game.itemPrefab = item;
        return game;
    }

    static GameBaseContral DailySortGame(GameObject parent)
    {
        DailySortMainContral game = Game<DailySortMainContral>(parent, "DailySort", MiniGameMainContral.Type.DailySort);
        game.desLabel = GamePrefabs.Label(game.gameObject, "Des");
        // Three drop slots get sort values "1" to "3". Their DragContainerCenter calls CheckAnswer
        // on the game for children of type "DailySortItem".
        for (int i = 1; i <= 3; i++)
        {
            DailySortItem slot = Clickable<DailySortItem>(game.gameObject, "Slot" + i);
            slot.sort = i.ToString();
            slot.gameObject.AddComponent<UIToggle>();
            slot.gameObject.AddComponent<UIDragDropContainer>();
            DragContainerCenter center = slot.gameObject.AddComponent<DragContainerCenter>();
            center.childType = "DailySortItem";
            center.target = game.gameObject;
            center.method = "CheckAnswer";
            game.containerList.Add(slot);
        }
        for (int i = 1; i <= 3; i++)
        {
            // Each picture starts in its own Home object and stores that transform in its parent
            // field. It carries a UITexture and is draggable.
            GameObject home = StandIn.NewChild(game.gameObject, "Home" + i);
            DailySortItem picture = Clickable<DailySortItem>(home, "Picture" + i);
            picture.parent = home.transform;
            picture.gameObject.AddComponent<UITexture>();
            picture.gameObject.AddComponent<UIDragDropItem>();
            game.dragList.Add(picture);
        }
        return game;
    }

    static GameBaseContral DescriptionGame(GameObject parent)
    {
        DescriptionCorrespondenceMainContral game = Game<DescriptionCorrespondenceMainContral>(parent, "Description",
            MiniGameMainContral.Type.DescriptionCorrespondence);
        game.desLabel = GamePrefabs.Label(game.gameObject, "Des");
        for (int i = 1; i <= 4; i++)
        {
            // Four answer items are made. A click tweens the Background sprite and sends
            // CheckAnswerWithObj to the game. The RightMark sprite uses the sprite name 对.
            DescriptionCorrespondenceItem item = Clickable<DescriptionCorrespondenceItem>(game.gameObject, "Item" + i);
            item.gameObject.AddComponent<UIToggle>();
            item.gameObject.AddComponent<UIButton>().tweenTarget = GamePrefabs.Child<UISprite>(item.gameObject, "Background").gameObject;
            item.rightSprite = GamePrefabs.Child<UISprite>(item.gameObject, "RightMark");
            item.rightSprite.spriteName = "对";
            GamePrefabs.Child<UITexture>(item.gameObject, "Picture").gameObject.AddComponent<CheckAnimation>();
            Message(item.gameObject, game.gameObject, "CheckAnswerWithObj");
            game.itemList.Add(item);
        }
        return game;
    }

    static GameBaseContral FindDifferentGame(GameObject parent)
    {
        FindDifferentMainContral game = Game<FindDifferentMainContral>(parent, "FindDifferent", MiniGameMainContral.Type.FindDifferent);
        // The two picture holders are empty objects here, with nothing on them.
        game.left = StandIn.NewChild(game.gameObject, "LeftPicture");
        game.right = StandIn.NewChild(game.gameObject, "RightPicture");
        return game;
    }

    static GameBaseContral FindSameGame(GameObject parent)
    {
        FindSameMainContral game = Game<FindSameMainContral>(parent, "FindSame", MiniGameMainContral.Type.FindSame);
        game.questionTexture = GamePrefabs.Child<UITexture>(game.gameObject, "Question");
        for (int i = 1; i <= 4; i++)
        {
            // Four clickable answer textures, each with zoom and shake animations; a click sends
            // CheckClick to the game.
            UITexture answer = Clickable<UITexture>(game.gameObject, "Answer" + i);
            answer.gameObject.AddComponent<ZoomInAndOutAnimation>();
            answer.gameObject.AddComponent<ShakeAnimation>();
            Message(answer.gameObject, game.gameObject, "CheckClick");
            game.answersList.Add(answer);
        }
        return game;
    }

    /// <summary>
    /// The palette's four values size the toggle array, become each toggle's name and ColorParam
    /// color, and are reused in the ColorGraphics bundle's indexs.
    /// </summary>
    static readonly string[] PaletteColors = { "ff0000", "00ff00", "0000ff", "ffff00" };

    /// <summary>Regions "0", "1" of a picture: UIPanels named by index, each with a painted ColorParam.</summary>
    static System.Collections.Generic.List<UIPanel> Regions(GameObject picture, DrawColorPanelContral draw)
    {
        // Builds panels "0" and "1", each with a Region ColorParam carrying a UISprite. If draw is
        // null, the regions only display. Otherwise each region gets a DrawItemContral bound to
        // draw, a collider, and a click that calls Draw.
        var panels = new System.Collections.Generic.List<UIPanel>();
        for (int i = 0; i < 2; i++)
        {
            UIPanel panel = GamePrefabs.Child<UIPanel>(picture, i.ToString());
            ColorParam region = GamePrefabs.Child<ColorParam>(panel.gameObject, "Region");
            region.gameObject.AddComponent<UISprite>();
            if (draw != null)
            {
                DrawItemContral item = region.gameObject.AddComponent<DrawItemContral>();
                item.drawColorPanelContral = draw;
                region.gameObject.AddComponent<BoxCollider>();
                region.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(item, "Draw"));
            }
            panels.Add(panel);
        }
        return panels;
    }

    static GameBaseContral ColorGame(GameObject parent)
    {
        ColorGraphicsMainContral game = Game<ColorGraphicsMainContral>(parent, "ColorGraphics", MiniGameMainContral.Type.ColorGraphics);
        game.tipClip = Resources.Load("Sound/Games/colorTips") as AudioClip;
        game.colorPanelContral = GamePrefabs.Child<ColorPanelContral>(game.gameObject, "Pattern");
        // The pattern gets display-only regions (draw is null), while the drawing's regions are
        // paintable and report to its own DrawColorPanelContral.
        game.colorPanelContral.panelList = Regions(game.colorPanelContral.gameObject, null);
        game.drawColorPanelContral = GamePrefabs.Child<DrawColorPanelContral>(game.gameObject, "Drawing");
        game.drawColorPanelContral.panelList = Regions(game.drawColorPanelContral.gameObject, game.drawColorPanelContral);
        palettePanelContral palette = GamePrefabs.Child<palettePanelContral>(game.gameObject, "Palette");
        palette.drawColorPanelContral = game.drawColorPanelContral;
        palette.toggles = new UIToggle[PaletteColors.Length];
        for (int i = 0; i < PaletteColors.Length; i++)
        {
            UIToggle toggle = Clickable<UIToggle>(palette.gameObject, PaletteColors[i]);
            // Toggles sharing NGUI group 70 act as radio buttons: turning one on turns the others
            // off, so only one drawing color is chosen at a time.
            toggle.group = 70;
            toggle.gameObject.AddComponent<ColorParam>().color = PaletteColors[i];
            // Every toggle change calls ChangeDrawColor on the palette, which holds the drawing
            // controller.
            toggle.onChange.Add(new EventDelegate(palette, "ChangeDrawColor"));
            palette.toggles[i] = toggle;
        }
        // Checking the coloring is left to the player: the Check button calls CheckAnswer on the
        // game.
        GamePrefabs.Button(game.gameObject, "CheckButton", game, "CheckAnswer");
        return game;
    }

    /// <summary>The games' asset bundles, as the server replacement names them: each main asset carries the game's
    /// …Prefab with two questions of plain pictures named as what they show.</summary>
    static void RegisterGameBundles()
    {
        // Each bundle's address is this prefix plus a file name. The file names match the
        // MiniGameMainContral.Type names, such as DescriptionCorrespondence, not the object name
        // Description.
        string url = "http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + "/files/games/";
        StandIn.RegisterBundle(url + "Connection.unity3d", ConnectionBundle());
        StandIn.RegisterBundle(url + "DailySort.unity3d", DailySortBundle());
        StandIn.RegisterBundle(url + "DescriptionCorrespondence.unity3d", DescriptionBundle());
        StandIn.RegisterBundle(url + "FindDifferent.unity3d", FindDifferentBundle());
        StandIn.RegisterBundle(url + "FindSame.unity3d", FindSameBundle());
        GameObject color = StandIn.NewPrefab("ColorGraphics");
        // There are two entries, one per question. Each pairs the region names "0" and "1" made by
        // Regions with palette values from PaletteColors.
        color.AddComponent<ColorGraphicsPrefab>().indexs = new System.Collections.Generic.List<string> { "0:ff0000,1:00ff00", "0:0000ff,1:ffff00" };
        StandIn.RegisterBundle(url + "ColorGraphics.unity3d", color);
    }

    static Texture2D Picture(string name)
    {
        // A 2×2 texture whose only distinguishing data is its name, which is set to the word it
        // stands for.
        return new Texture2D(2, 2) { name = name };
    }

    /// <summary>
    /// Each row holds eight words read two at a time, giving four pairs per question and two
    /// questions; for example, 猫 goes with 鱼. Both the Connection and FindSame bundles use these
    /// rows.
    /// </summary>
    static readonly string[][] Pairs = { new[] { "猫", "鱼", "狗", "骨头", "兔", "萝卜", "猴", "香蕉" }, new[] { "蜜蜂", "花", "鸟", "窝", "牛", "草", "熊猫", "竹子" } };

    static GameObject ConnectionBundle()
    {
        GameObject go = StandIn.NewPrefab("Connection");
        ConnectionPrefab prefab = go.AddComponent<ConnectionPrefab>();
        foreach (string[] pairs in Pairs)
        {
            ConnectionQuestion question = GamePrefabs.Child<ConnectionQuestion>(go, "Question");
            question.des = "把爱吃的东西连起来";
            for (int i = 0; i < pairs.Length; i += 2)
            {
                // Both items of a pair take the first word as type, so 猫 in group "1" and 鱼 in
                // group "2" both have type 猫. Each sprite covers the whole 2×2 texture, with its
                // pivot at the bottom-left corner.
                question.group1Items.Add(new ConnectionGroup { type = pairs[i], group = "1", sprite = Sprite.Create(Picture(pairs[i]), new Rect(0, 0, 2, 2), Vector2.zero) });
                question.group2Items.Add(new ConnectionGroup { type = pairs[i], group = "2", sprite = Sprite.Create(Picture(pairs[i + 1]), new Rect(0, 0, 2, 2), Vector2.zero) });
                // The sprites are renamed to their words, matching the textures' names.
                question.group1Items[question.group1Items.Count - 1].sprite.name = pairs[i];
                question.group2Items[question.group2Items.Count - 1].sprite.name = pairs[i + 1];
            }
            prefab.questions.Add(question);
        }
        return go;
    }

    static GameObject DailySortBundle()
    {
        GameObject go = StandIn.NewPrefab("DailySort");
        DailySortPrefab prefab = go.AddComponent<DailySortPrefab>();
        string[][] days = { new[] { "起床", "刷牙", "吃早饭" }, new[] { "种子", "发芽", "开花" } };
        foreach (string[] day in days)
        {
            DailySortQuestion question = GamePrefabs.Child<DailySortQuestion>(go, "Question");
            question.des = "按先后顺序排一排";
            for (int i = 0; i < day.Length; i++)
            {
                DailySortItem item = GamePrefabs.Child<DailySortItem>(go, day[i]);
                // Sort values are 1-based, so 起床, 刷牙 and 吃早饭 get "1", "2" and "3", the same values
                // as the scene's slots.
                item.sort = (i + 1).ToString();
                item.texture = Picture(day[i]);
                question.itemList.Add(item);
            }
            prefab.questionList.Add(question);
        }
        return go;
    }

    static GameObject DescriptionBundle()
    {
        GameObject go = StandIn.NewPrefab("DescriptionCorrespondence");
        DescriptionCorrespondencePrefab prefab = go.AddComponent<DescriptionCorrespondencePrefab>();
        string[][] questions = { new[] { "谁有长长的鼻子？", "大象", "长颈鹿", "小猫", "小狗", "公鸡" }, new[] { "谁会下蛋？", "母鸡", "小鱼", "小马", "小羊", "青蛙" } };
        foreach (string[] q in questions)
        {
            DescriptionCorrespondenceQuestion question = GamePrefabs.Child<DescriptionCorrespondenceQuestion>(go, "Question");
            // q[0] is the question text and q[1] the right answer's name. The loop adds the
            // pictures q[1] to q[5], so the right picture always comes first in itemList.
            question.des = q[0];
            question.rightName = q[1];
            for (int i = 1; i < q.Length; i++)
            {
                question.itemList.Add(Picture(q[i]));
            }
            prefab.questionList.Add(question);
        }
        return go;
    }

    static GameObject FindDifferentBundle()
    {
        GameObject go = StandIn.NewPrefab("FindDifferent");
        FindDifferentPrefab prefab = go.AddComponent<FindDifferentPrefab>();
        for (int q = 1; q <= 2; q++)
        {
            // Each question is its own prefab, Picture1 or Picture2, made with NewPrefab rather
            // than as a child of go.
            GameObject picture = StandIn.NewPrefab("Picture" + q);
            FindDifferentQuestion question = picture.AddComponent<FindDifferentQuestion>();
            question.clickObjects = picture.AddComponent<ClickObjects>();
            // answerNum is 3, matching the three spots built below.
            question.answerNum = 3;
            for (int i = 1; i <= 3; i++)
            {
                ClickItem spot = Clickable<ClickItem>(picture, "Spot" + i);
                spot.gameObject.AddComponent<UISprite>();
                UIButton button = spot.gameObject.AddComponent<UIButton>();
                // A spot's click first runs SetRight on the spot, then Right on the question, in
                // the order they were added.
                button.onClick.Add(new EventDelegate(spot, "SetRight"));
                button.onClick.Add(new EventDelegate(question, "Right"));
                question.clickObjects.clickItems.Add(spot);
            }
            prefab.questionList.Add(question);
        }
        return go;
    }

    static GameObject FindSameBundle()
    {
        GameObject go = StandIn.NewPrefab("FindSame");
        FindSamePrefab prefab = go.AddComponent<FindSamePrefab>();
        foreach (string[] pairs in Pairs)
        {
            FindSameQuestion question = GamePrefabs.Child<FindSameQuestion>(go, "Question");
            for (int i = 0; i < pairs.Length; i += 2)
            {
                // The first word of each pair becomes the left texture and the second the right.
                question.itemList.Add(new FindSamePicPair { leftTexture = Picture(pairs[i]), rightTexture = Picture(pairs[i + 1]) });
            }
            prefab.questionList.Add(question);
        }
        return go;
    }
}
