// The daily course — day list and stars, starting a day, day content, finishing a day, progress,
// and the catalogue cache behind RemoteDataManager's queries.
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Boot;

/// <summary>
/// Tests the daily course through the main scene's buttons and windows. Before a test returns to
/// the main scene, it sets directly the values a study scene would leave. Each test starts a fresh
/// student with MainScene. FinishDay, Restart and Query are the shared steps. The server is Boot's
/// static one, so a test that changes it must restore it.
/// </summary>
public class CourseTests
{
    static ScenesManager Scenes
    {
        get { return Boot.Manager<ScenesManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES); }
    }

    /// <summary>
    /// Unlike Boot.Click, this takes a Transform that was already found, so a failed lookup fails
    /// the test with a plain message.
    /// </summary>
    internal static void Click(Transform at)
    {
        Assert.True(at != null, "nothing to click");
        at.gameObject.SendMessage("OnClick");
    }

    /// <summary>A new student, registered through the login window, in the main scene.</summary>
    internal static string MainScene()
    {
        Boot.App();
        LoginWindowContral login = Info.ShowLoginWindow().GetComponent<LoginWindowContral>();
        // Unlike AccountTests.Register, the result panel's OkButton is never pressed; the main
        // scene is loaded as soon as the login is reported.
        Click(login.transform.Find("Window/Form/RegisterButton"));
        Boot.Until(() => Info.IsLoginWithOutLogin, "the registration");
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(5);
        return Info.Student.Sid;
    }

    /// <summary>Back on the main scene after a study, as the study scene leaves it: the day and the "studied" mark.</summary>
    internal static void FinishDay(string dayId)
    {
        // NOWDAY holds only the DayId. CharacterStudied set to 1 is the mark that lets the main
        // scene advance the task when it loads.
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, new DayContent { DayId = dayId });
        GlobalParameterDict.setValue("CharacterStudied", 1);
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        // The wait ends once the task's day differs from dayId. A dayId other than the current day
        // ends it at once, with no update to wait for, so days are finished in order from the
        // current one.
        Boot.Until(() => Info.StudyTask.DayId != dayId, "the day's update");
        StandIn.Frames(5);
    }

    /// <summary>The next start: the student is logged in again by himself, which brings his stars and statistics.</summary>
    internal static void Restart()
    {
        Boot.Fresh(StandIn.DataFolder);
        // The wait covers DayStarsInited as well as the login, so the stars that this login brings
        // are ready before the main scene loads.
        Boot.Until(() => Info.IsLoginWithOutLogin && Info.DayStarsInited(), "the automatic login");
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(5);
    }

    /// <summary>
    /// The lambda rebuilds the list on each frame, so the list returned is the first snapshot of
    /// the main camera's day buttons that had any.
    /// </summary>
    static List<DayButtonContral> OpenDayList()
    {
        Click(Boot.Camera.transform.Find("StartButton"));
        List<DayButtonContral> days = new List<DayButtonContral>();
        Boot.Until(() => (days = new List<DayButtonContral>(Boot.Camera.GetComponentsInChildren<DayButtonContral>())).Count > 0, "the day list");
        return days;
    }

    /// <summary>A query of a new RemoteDataManager, asked again after each round trip it starts, as its callers do.</summary>
    static T Query<T>(System.Func<RemoteDataManager, GameObject, T> query) where T : class
    {
        GameObject go = new GameObject("Query");
        RemoteDataManager remote = go.AddComponent<RemoteDataManager>();
        remote.dataRequestAPIImp = StandIn.NewChild(go, "DataRequest").AddComponent<DataRequestBase>();
        T found = null;
        // Runs at most five rounds. Each call either answers with a non-null value or starts a
        // request, and the next round asks again once IsRequesting is false and two frames have
        // passed. After five unanswered rounds the result is null. An exception from the query
        // leaves the loop and reaches the caller.
        for (int i = 0; i < 5 && found == null; i++)
        {
            found = query(remote, go);
            Boot.Until(() => !remote.dataRequestAPIImp.IsRequesting, "the server");
            StandIn.Frames(2);
        }
        return found;
    }

    /// <summary>
    /// Windows are instantiated under the main camera with Unity's "(Clone)" suffix, so a window
    /// counts as shown while that child exists.
    /// </summary>
    static bool Shown(string window)
    {
        return Boot.Camera.transform.Find(window + "(Clone)") != null;
    }

    [Fact]
    public void DayListPagesSixDaysWithTodayMarkedAndStarsFromTheStatistics()
    {
        MainScene();
        StudentStatisticsManager statistics = Boot.Manager<StudentStatisticsManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER);
        // Eight study counts are recorded for each of characters 1 to 4 before day 1 is finished,
        // so after the restart day 1's stars come from these statistics.
        foreach (string id in new[] { "1", "2", "3", "4" })
        {
            Character character = new Character { Id = id };
            for (int i = 0; i < 8; i++) statistics.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, character, 0);
        }
        FinishDay("1");
        Restart();

        List<DayButtonContral> days = OpenDayList();
        // With six buttons per page, the first page holds days 1 to 6: day 1 learned, day 2
        // current and day 3 not yet studied. The first page has no previous button.
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, days.ConvertAll(d => d.num.text));
        Assert.Equal("二天", days[1].hanNum.text);
        Assert.Equal("常用字课堂列表-已经背景", days[0].background.spriteName);
        Assert.Equal("常用字课堂列表-正在背景", days[1].background.spriteName);
        Assert.Equal("常用字课堂列表-未学背景", days[2].background.spriteName);
        DayListWindowContral list = Boot.Find<DayListWindowContral>();
        Assert.False(list.preButton.activeSelf);
        // day 1: (8 studies × 5) / 100 = 0.4 → two stars, the second filled a third; day 2 has none yet
        Boot.Until(() => days[0].dayStar.starSpriteList[1].fillAmount > 0.3f, "the stars");
        Assert.Equal(1f, days[0].dayStar.starSpriteList[0].fillAmount);
        Assert.Equal(0f, days[0].dayStar.starSpriteList[2].fillAmount);
        Assert.Equal(0f, days[1].dayStar.starSpriteList[0].fillAmount);

        // With eight days in all, the second page holds days 7 and 8 and has no next button. Going
        // back shows day 1 first again.
        Click(list.nextButton.transform);
        StandIn.Frames(3);
        Assert.Equal(new[] { "7", "8" }, new List<DayButtonContral>(list.grid.GetComponentsInChildren<DayButtonContral>()).ConvertAll(d => d.num.text));
        Assert.True(list.preButton.activeSelf);
        Assert.False(list.nextButton.activeSelf);
        Click(list.preButton.transform);
        StandIn.Frames(3);
        Assert.Equal("1", list.grid.GetComponentsInChildren<DayButtonContral>()[0].num.text);
        Boot.NoErrors();
    }

    [Fact]
    public void TodayStartsItsStudyAndLaterDaysDoNot()
    {
        MainScene();
        // the start button reminds of today's unfinished study
        Transform start = Boot.Camera.transform.Find("StartButton");
        Boot.Until(() => start.Find("UnStudyFlag").gameObject.activeSelf, "the reminder");
        Assert.True(start.GetComponent<TweenScale>().enabled);
        List<DayButtonContral> days = OpenDayList();
        // Day 2 comes after today, so its button opens the unstudied-day window instead of a
        // study.
        Click(days[1].transform);
        StandIn.Frames(3);
        Assert.True(Shown("UnStudyWindow"));

        // Today's button loads the card study scene with NOWDAY set to day 1 and its four
        // characters.
        Click(days[0].transform);
        Boot.Until(() => Scenes.nowScenesName == GlobalStaticParameter.SCENE_STUDY_CARD, "the study scene");
        DayContent day = (DayContent)GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY);
        Assert.Equal("1", day.DayId);
        Assert.Equal(new[] { "一", "二", "三", "十" }, day.TodayTask.ConvertAll(c => c.Source));
        Boot.NoErrors();
    }

    [Fact]
    public void ChargedDaysNeedVip()
    {
        string sid = MainScene();
        // Finishing days 1 to 3 in order makes day 4 today, so days[2] is a learned day and
        // days[3] is today.
        FinishDay("1");
        FinishDay("2");
        FinishDay("3");
        List<DayButtonContral> days = OpenDayList();
        Click(days[2].transform);      // learned, charged: VIP popup instead of its content or a study
        Click(days[3].transform);      // today, charged
        StandIn.Frames(20);
        // Each click opens its own VIPOnlyWindow, so two are counted, and neither a content window
        // nor a current day follows.
        Assert.Equal(2, Boot.Camera.GetComponentsInChildren<WindowBase>().Count(w => w.name == "VIPOnlyWindow(Clone)"));
        Assert.False(Shown("DayContentWindow"));
        Assert.Null(GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY));

        // After the server grants VIP, ReLogin refreshes the session. The day buttons fetched
        // before are reused, and today's button now starts its study.
        Boot.Server.MakeVip(sid, 30);
        Info.ReLogin();
        Boot.Until(() => Info.IsVIPWithOutLog, "the VIP login");
        Click(days[3].transform);
        Boot.Until(() => Scenes.nowScenesName == GlobalStaticParameter.SCENE_STUDY_CARD, "the study scene");
        Boot.NoErrors();
    }

    [Fact]
    public void ALearnedDayShowsItsContentAndEachButtonStartsItsStudy()
    {
        MainScene();
        FinishDay("1");
        List<DayButtonContral> days = OpenDayList();
        Click(days[0].transform);
        StandIn.Frames(3);
        DayContentWindowContral window = Boot.Find<DayContentWindowContral>();
        Assert.Equal("第1课", window.title.text);
        Click(window.transform.Find("Window/DownWeekButton"));      // the week from this day, in the caches window
        DownloadCachesWindowContral caches = Boot.Find<DownloadCachesWindowContral>();
        Assert.Equal("1", caches.dayId);
        // The download of the week is done once the caches window shows its tip label.
        Click(caches.transform.Find("Window/DownloadButton"));
        Boot.Until(() => caches.tipLabel.activeSelf, "the week's caching");
        Click(caches.transform.Find("Window/CloseButton"));
        // The two arrays are parallel: the content button at each index must load the scene at the
        // same index.
        string[] buttons = { "CardButton", "AssociateButton", "SituationButton", "WriteButton", "GameButton", "MiniGameButton" };
        string[] scenes = { GlobalStaticParameter.SCENE_STUDY_CARD, GlobalStaticParameter.SCENE_ASSOCIATE_CARD, GlobalStaticParameter.SCENE_SITUATION_CARD,
            GlobalStaticParameter.SCENE_STRUCTURE_CARD, GlobalStaticParameter.SCENE_GAME, GlobalStaticParameter.SCENE_INTELLECT_GAME };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Every pass ends by loading the main scene, so from the second pass on the day list
            // and day 1's content window are opened again before the next button is clicked.
            if (i > 0)
            {
                days = OpenDayList();
                Click(days[0].transform);
                StandIn.Frames(3);
                window = Boot.Find<DayContentWindowContral>();
            }
            Click(window.transform.Find("Window/" + buttons[i]));
            Boot.Until(() => Scenes.nowScenesName == scenes[i], scenes[i]);
            // Each study, whichever button started it, begins with NOWDAY set to day 1.
            Assert.Equal("1", ((DayContent)GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY)).DayId);
            Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
            StandIn.Frames(5);
        }
        Boot.NoErrors();
    }

    [Fact]
    public void FinishingADayAdvancesTheTaskUploadsTheStatisticsAndShowsTheDayAfterEscape()
    {
        string sid = MainScene();
        // Day 1 is today, so its button goes straight to the study scene without a content window.
        Click(OpenDayList()[0].transform);
        Boot.Until(() => Scenes.nowScenesName == GlobalStaticParameter.SCENE_STUDY_CARD, "the study scene");
        // what the study scene's process controller leaves: the collected statistics and the "studied" mark
        StudentStatisticsManager statistics = Boot.Manager<StudentStatisticsManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER);
        statistics.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, new Character { Id = "2" }, 0);
        GlobalParameterDict.setValue("CharacterStudied", 1);

        // Escape returns to the main scene, which uses the mark to advance the task to day 2 and
        // shows day 1's content in the main view.
        StandIn.PressKey(KeyCode.Escape);
        Boot.Until(() => Info.StudyTask.DayId == "2", "the day's update");
        DayContentObjectContral main = Boot.Find<DayContentObjectContral>();
        Boot.Until(() => main.dayContent != null && main.dayContent.DayId == "1", "the day's content");
        // Finishing day 1 moves characters 1 to 4 to the learned list. Day 2's characters 5 to 8
        // become today's task and the learning list, and the current day is cleared.
        Assert.Equal("5,6,7,8", Info.StudyTask.TodayTask);
        Assert.Equal(new[] { "1", "2", "3", "4" }, Info.learnedList.ToArray());
        Assert.Equal(new[] { "5", "6", "7", "8" }, Info.learningList.ToArray());
        Assert.Null(GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY));
        MissionManager missions = Boot.Manager<MissionManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION);
        // The finished day also gives a new achievement to MissionManager.
        Boot.Until(() => missions.newAchievementList != null && missions.newAchievementList.Count > 0, "the day mission's achievement");

        // the statistics were cleared here and reached the server once: the next start brings them back
        Assert.Empty((System.Collections.Hashtable)typeof(StudentStatisticsManager)
            .GetField("characterStatisticsTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(statistics));

        // the mark was spent on day 1: Escape from day 2's study leaves day 2 today
        Click(OpenDayList()[1].transform);
        Boot.Until(() => Scenes.nowScenesName == GlobalStaticParameter.SCENE_STUDY_CARD, "day 2's study");
        StandIn.PressKey(KeyCode.Escape);
        main = null;
        // The main scene is built anew after Escape, so DayContentObjectContral is looked up again
        // on each frame.
        Boot.Until(() => (main = Boot.Find<DayContentObjectContral>()) != null && main.dayContent != null && main.dayContent.DayId == "2", "day 2's content");
        Assert.Equal("2", Info.StudyTask.DayId);     // the day's content is asked for after the update would have been
        Restart();
        // Query retries until the restarted session's data answer. A StudyCount of 1 is the single
        // study recorded before the first Escape.
        Assert.Equal(1, Query((remote, go) => remote.QueryCharacterStatistcs(sid, "2", go, "Update")).StudyCount);
        Boot.NoErrors();
    }

    [Fact]
    public void EscapeFromASceneWithNoDayToShowLoadsTheMainSceneOnce()
    {
        MainScene();
        StandIn.RegisterScene("Other", () =>
        {
            GameScenes.BuildStudy();      // Escape goes to the main scene, here with no loading screen
            Boot.Find<LoadSceneByESC>().showLoadingScene = false;
        });
        Application.LoadLevel("Other");
        StandIn.Frames(5);
        // The sixty frames give a second load of the main scene time to show. The test must end on
        // the main scene with no load in progress or pending.
        StandIn.PressKey(KeyCode.Escape);
        StandIn.Frames(60);
        Assert.Equal(GlobalStaticParameter.SCENE_MAIN, Scenes.nowScenesName);
        Assert.False(Scenes.isLoadingScene);
        Assert.True(Scenes.aoLoading == null || Scenes.aoLoading.isDone, "a second load of the scene left waiting");
        Boot.NoErrors();
    }

    [Fact]
    public void ProgressShowsLearnedTodayMasteredAndThePagedProficiencyBothWays()
    {
        MainScene();
        Click(Boot.Camera.transform.Find("ProgressButton"));       // opened before any statistics: their timestamp is kept
        Boot.Until(() => Boot.Find<masteryCharacterShow>() != null && Boot.Find<masteryCharacterShow>().showLabel.text == "", "the empty progress");
        Click(Boot.Camera.transform.Find("ProgressWindow(Clone)/Window/CloseButton"));
        StudentStatisticsManager statistics = Boot.Manager<StudentStatisticsManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER);
        Character ren = new Character { Id = "5" };
        // Character 5 gets ten studies and one answer, which is right. Finishing days 1 to 5 then
        // makes day 6 today.
        for (int i = 0; i < 10; i++) statistics.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, ren, 0);
        statistics.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerCount, ren, 1);
        statistics.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.rightCount, ren, 1);
        foreach (string day in new[] { "1", "2", "3", "4", "5" }) FinishDay(day);

        Click(Boot.Camera.transform.Find("ProgressButton"));        // in the same session: the statistics saved since the login
        Transform window = Boot.Camera.transform.Find("ProgressWindow(Clone)/Window");
        Boot.Until(() => window.Find("Mastery/Label").GetComponent<UILabel>().text == "人", "the mastered characters");
        // The 18 learned characters match the proficiency list: 15 on the first page and 3 on the
        // second.
        Assert.Equal("18", window.Find("Learned/Label").GetComponent<UILabel>().text);
        Assert.Equal("田、禾、米", window.Find("Learning/Label").GetComponent<UILabel>().text);
        Assert.Equal("6", window.Find("StudyDay/Label").GetComponent<UILabel>().text);

        CharacterProficiencyContral proficiency = Boot.Find<CharacterProficiencyContral>();
        Boot.Until(() => proficiency.pageLabel.text == "1/2", "the proficiency list");
        Assert.Equal(15, proficiency.grid.GetComponentsInChildren<CharacterProficiencyShowItem>().Length);
        Click(proficiency.nextButton.transform);
        Boot.Until(() => proficiency.pageLabel.text == "2/2", "the second page");
        Assert.Equal(3, proficiency.grid.GetComponentsInChildren<CharacterProficiencyShowItem>().Length);

        Click(proficiency.preButton.transform);
        Boot.Until(() => proficiency.pageLabel.text == "1/2", "the first page");
        proficiency.toggle.value = false;      // strongest first
        CharacterProficiencyShowItem first = null;
        Boot.Until(() => (first = proficiency.grid.GetComponentsInChildren<CharacterProficiencyShowItem>()[0]).label.text == "人", "the sorted list");
        // The first item, with one right answer out of one, shows a full slider, and the next
        // item's slider is 0.
        Assert.Equal(1f, first.slider.value);
        Assert.Equal(0f, proficiency.grid.GetComponentsInChildren<CharacterProficiencyShowItem>()[1].slider.value);
        Boot.NoErrors();
    }

    [Fact]
    public void TablesTheServerDoesNotStampAreAnsweredFromTheLocalStore()
    {
        MainScene();
        Assert.Equal(6, OpenDayList().Count);      // the days are stored with the server's timestamp
        // The server keeps its table timestamps in a private list, reached by reflection. A copy
        // is kept so the finally block can restore it for later tests on the same shared server.
        List<Server.TableTimestamp> tables = (List<Server.TableTimestamp>)typeof(Server.ApiServer)
            .GetField("tables", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Boot.Server);
        List<Server.TableTimestamp> stamped = tables.ToList();
        // With Day and Read gone from the list, the server stamps neither table, so the days come
        // from what the local store kept before.
        tables.RemoveAll(t => t.TableName == GlobalStaticParameter.TABLE_DAY || t.TableName == GlobalStaticParameter.TABLE_READ);
        try
        {
            Restart();
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, OpenDayList().ConvertAll(d => d.num.text));
            // never stored: fetched once, then answered locally
            Assert.Equal(new[] { "小兔子乖乖", "拔萝卜" }, Query((remote, go) => remote.QueryReadList(1, 10, go, "Update")).ReadList.ConvertAll(r => r.Title));
            Boot.NoErrors();
        }
        finally
        {
            tables.Clear();
            tables.AddRange(stamped);
        }
    }

    [Fact]
    public void CatalogueQueriesFetchStaleTablesOnceThenAnswerFromTheLocalStore()
    {
        MainScene();
        SimpleSQL.SimpleSQLManager db = Boot.Manager<SimpleSQL.SimpleSQLManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER);
        ReadWithPage reads = Query((remote, go) => remote.QueryReadList(1, 10, go, "Update"));
        Assert.Equal(new[] { "小兔子乖乖", "拔萝卜" }, reads.ReadList.ConvertAll(r => r.Title));
        // The fetched Read table is stored locally with the server's timestamp, 1.
        Assert.Equal(1, db.Query<TableTimestamp>("select * from TableTimestamp where TableName = ?", GlobalStaticParameter.TABLE_READ)[0].Timestamp);

        // up to date: the local rows answer at once, without the server
        db.Execute("update Read set Title = ? where Id = 1", "本地");
        GameObject go2 = new GameObject("Query");
        RemoteDataManager local = go2.AddComponent<RemoteDataManager>();
        local.dataRequestAPIImp = StandIn.NewChild(go2, "DataRequest").AddComponent<DataRequestBase>();
        // A new RemoteDataManager answers synchronously from the edited local row and starts no
        // request.
        Assert.Equal("本地", local.QueryReadList(1, 10, go2, "Update").ReadList[0].Title);
        Assert.False(local.dataRequestAPIImp.IsRequesting);

        // Achievements, system messages and both pinyin lists are each answered within Query's
        // rounds.
        List<Achievement> achievements = Query((remote, go) => remote.QueryAchievementWithIds(new[] { "1", "3" }, go, "Update"));
        Assert.Equal(new[] { "初学乍练", "小小书法家" }, achievements.ConvertAll(a => a.Name));
        Assert.NotNull(Query((remote, go) => remote.QuerySystemMessageList(Info.Student.Sid, go, "Update")));
        Assert.Equal("a", Query((remote, go) => remote.QueryPinyinList("a", go, "Update"))[0].Text);
        Assert.Equal("1", Query((remote, go) => remote.QueryPinyinDayList(go, "Update"))[0].PyIds);

        // nothing to answer with: DB_NO_RECORD, as the callers expect
        UnityException none = Assert.Throws<UnityException>(() => Query((remote, go) => remote.QueryCharacterStatistcs(Info.Student.Sid, "1", go, "Update")));
        Assert.Equal(GlobalStaticParameter.DB_NO_RECORD, none.Message);
        Boot.NoErrors();
    }
}
