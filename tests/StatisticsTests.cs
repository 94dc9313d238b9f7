// The statistics window — mini-game summary, abilities and their games, accuracy charts, mastery chart.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Boot;

public class StatisticsTests
{
    /// <summary>
    /// The manager is looked up through Boot on each use rather than cached, so it follows the app
    /// currently running.
    /// </summary>
    static StudentStatisticsManager Stats
    {
        get { return Boot.Manager<StudentStatisticsManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER); }
    }

    /// <summary>A new student, registered through the login window and logged in.</summary>
    static void Register()
    {
        Boot.App();
        LoginWindowContral login = Info.ShowLoginWindow().GetComponent<LoginWindowContral>();
        Click(login.gameObject, "Window/Form/RegisterButton");
        // Registration has finished once the student counts as logged in; only then is the
        // OkButton clicked, followed by ten frames.
        Boot.Until(() => Info.IsLoginWithOutLogin, "the registration");
        Click(login.gameObject, "Window/RegisterBack/OkButton");
        StandIn.Frames(10);
    }

    /// <summary>One round of mini games of a day (null: no day content) as the games record it: per game (type,
    /// seconds, answers, right), then sent to the server.</summary>
    static void Play(string dayId, params object[] games)
    {
        // A null dayId stores null as the current day, which is the case the test without day
        // content needs.
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, dayId == null ? null : new DayContent { DayId = dayId });
        // games is read in groups of four: type, seconds as a boxed float, then answer and right
        // counts as boxed ints; a double or a short group fails a cast or the index. For example,
        // (Connection, 3722.5f, 3, 2) records one game of 3722.5 s with 3 answers, 2 of them
        // right.
        for (int i = 0; i < games.Length; i += 4)
        {
            MiniGameMainContral.Type type = (MiniGameMainContral.Type)games[i];
            // Timing starts, then one frame runs with the step set to the game's seconds, so
            // exactly that much time passes; the step is restored before the counts. The time
            // entry is added last and closes the game.
            Stats.StartAbilityCountTime();
            float step = StandIn.FrameStep;
            StandIn.FrameStep = (float)games[i + 1];
            StandIn.Frame();
            StandIn.FrameStep = step;
            for (int n = 0; n < (int)games[i + 2]; n++)
            {
                Stats.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.answerCount, type);
            }
            for (int n = 0; n < (int)games[i + 3]; n++)
            {
                Stats.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.rightCount, type);
            }
            Stats.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.time, type);
        }
        // All games of the round go in one submit. Waiting for IsRequesting to clear keeps the
        // next round or window from running before the save ends.
        Stats.SubmitAbilityStatics();
        StandIn.Frames(2);
        Boot.Until(() => !Stats.dataRequestAPIImp.IsRequesting, "the saved statistics");
    }

    /// <summary>Character quizzes of a day as the study screens record them: per character (id, answers, right).</summary>
    static void Quiz(string dayId, params object[] characters)
    {
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, new DayContent { DayId = dayId });
        // characters is read in triples: id, answers, right. Each character first gets one
        // studyCount before its answer and right counts.
        for (int i = 0; i < characters.Length; i += 3)
        {
            Character character = new Character { Id = (string)characters[i] };
            Stats.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, character, 0);
            for (int n = 0; n < (int)characters[i + 1]; n++)
            {
                Stats.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerCount, character, 0);
            }
            for (int n = 0; n < (int)characters[i + 2]; n++)
            {
                Stats.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.rightCount, character, 0);
            }
        }
        // This uses the same single submit and wait as the mini-game round.
        Stats.SubmitCharacterStatics();
        StandIn.Frames(2);
        Boot.Until(() => !Stats.dataRequestAPIImp.IsRequesting, "the saved statistics");
    }

    /// <summary>Day 1 finished as the day's screens finish it: its characters are learned, the task is day 2.</summary>
    static void FinishDayOne()
    {
        // Day 1 is set as current, then UpdateTask runs on a new object with its own request. The
        // task has moved on once StudyTask.DayId reads "2".
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, new DayContent { DayId = "1" });
        GameObject finish = new GameObject("FinishDay");
        UpdateStudyTaskImp update = finish.AddComponent<UpdateStudyTaskImp>();
        update.dataRequestBase = GamePrefabs.Request(finish, false);
        update.UpdateTask();
        Boot.Until(() => Info.StudyTask.DayId == "2", "the finished day");
    }

    /// <summary>The statistics window opened from the main scene's button.</summary>
    static GameObject OpenStatistics()
    {
        // The main scene is loaded first so its StatisticsButton is under the camera. The window's
        // Window child is returned as the root for the lookups.
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(2);
        Click(Boot.Camera, "StatisticsButton");
        StandIn.Frames(2);
        return Boot.Camera.transform.Find("StatisticsWindow(Clone)/Window").gameObject;
    }

    [Fact]
    public void SummaryShowsTotalTimeAccuracyGamesAndThreeRecentNames()
    {
        Register();
        // Time is 3722.5 + 30.25 + 0.5 + 0.5 = 3753.75 s, shown as 1小时2分34秒. Answers are 3+1+1+3 =
        // 8 with 2+1+0+3 = 6 right, which gives 75%. There are four games in all.
        Play("1", MiniGameMainContral.Type.Connection, 3722.5f, 3, 2, MiniGameMainContral.Type.DailySort, 30.25f, 1, 1);
        Play("2", MiniGameMainContral.Type.FindDifferent, 0.5f, 1, 0, MiniGameMainContral.Type.FindSame, 0.5f, 3, 3);
        GameObject window = OpenStatistics();
        Boot.Until(() => Text(window, "Summary/Count") != "0", "the summary");
        Assert.Equal("1小时2分34秒", Text(window, "Summary/Time"));
        Assert.Equal("75%", Text(window, "Summary/Accuracy"));
        Assert.Equal("4", Text(window, "Summary/Count"));
        // The recent list holds three names joined by 、. The second round's two games come first
        // in either order, and the third is one of the first round's.
        string[] recent = Text(window, "Summary/Recent").Split('、');
        Assert.Equal(3, recent.Length);
        Assert.Equal(new HashSet<string> { "找不同", "找相同" }, new HashSet<string>(recent.Take(2)));   // the last played first
        Assert.Contains(recent[2], new[] { "连一连", "排序" });
        Boot.NoErrors();
    }

    [Fact]
    public void AbilityStatisticsWithoutADayContentAreSavedAsTheCharactersAre()
    {
        Register();
        // Playing with no current day still reaches the server totals, where the two answers
        // appear under Connection for this student.
        Play(null, MiniGameMainContral.Type.Connection, 30.5f, 2, 1);
        Assert.Equal(2, Boot.Server.AbilityTotals(Info.Student.Sid)["Connection"].AnswerCount);
        Boot.NoErrors();
    }

    [Fact]
    public void AbilityRowsOpenTheirGamesSortedByTheCheckedToggle()
    {
        Register();
        // Connection and FindSame both fall under the 对应能力 row and Memoryflop under 记忆力, which
        // gives the two rows awaited below.
        Play("1", MiniGameMainContral.Type.Connection, 90.5f, 4, 1, MiniGameMainContral.Type.Memoryflop, 20.5f, 2, 2);
        Play("2", MiniGameMainContral.Type.FindSame, 10.5f, 2, 2);
        Play("3", MiniGameMainContral.Type.FindSame, 10.5f, 2, 1);
        GameObject window = OpenStatistics();
        Transform grid = window.transform.Find("Abilities/ScrollView/Grid");
        Boot.Until(() => grid.childCount == 2, "the ability rows");
        StandIn.Frames(30);
        Dictionary<string, GameObject> rows = grid.Cast<Transform>().ToDictionary(t => Text(t.gameObject, "Name"), t => t.gameObject);
        // Dictionary key order is not fixed, so the keys are ordered with 记忆力 last before
        // comparing.
        Assert.Equal(new[] { "对应能力", "记忆力" }, rows.Keys.OrderBy(k => k == "记忆力"));
        // 记忆力: 2/2 right, 20.5 s over 2 answers, 1 game: (10 + 307.5 + 30) * 100 / 800 → 43%
        Assert.Equal("43%", Text(rows["记忆力"], "Value"));

        Click(rows["对应能力"], "DetailButton");
        StandIn.Frames(30);
        Transform detail = Boot.Camera.transform.Find("AbilityDetailWindow(Clone)/Window");
        List<string> Games() { return detail.Find("ScrollView/Grid").Cast<Transform>().Select(t => Text(t.gameObject, "Name")).ToList(); }
        // In the default order 连一连 comes first. Its row shows 90.5 s as 2分钟, 1 of 4 right as 25%,
        // and one game.
        Assert.Equal(new[] { "连一连", "找相同" }, Games());
        GameObject connection = detail.Find("ScrollView/Grid").GetChild(0).gameObject;
        Assert.Equal("2分钟", Text(connection, "Time"));
        Assert.Equal("25%", Text(connection, "Accuracy"));
        Assert.Equal("1次", Text(connection, "Count"));
        // After the Sort/1 toggle, 找相同 leads. Its two games gave 4 answers with 3 right, which
        // shows as 75% and 2次.
        Click(detail.gameObject, "Sort/1");
        StandIn.Frames(30);
        Assert.Equal(new[] { "找相同", "连一连" }, Games());
        Assert.Equal("75%", Text(detail.Find("ScrollView/Grid").GetChild(0).gameObject, "Accuracy"));
        Assert.Equal("2次", Text(detail.Find("ScrollView/Grid").GetChild(0).gameObject, "Count"));
        Boot.NoErrors();
    }

    [Fact]
    public void AccuracyChartsPlotTheLastDaysOnTheAxes()
    {
        Register();
        FinishDayOne();
        Play("1", MiniGameMainContral.Type.Connection, 1.5f, 4, 3);
        Play("2", MiniGameMainContral.Type.DailySort, 1.5f, 5, 2);
        Quiz("1", "1", 2, 1, "2", 2, 2);
        Quiz("2", "5", 0, 0);
        GameObject window = OpenStatistics();
        // Both charts get the same checks: two points, day labels 1天 and 2天, y labels 20 to 100,
        // and each point placed by its value.
        foreach (string name in new[] { "MiniGameAccuracy", "CharacterAccuracy" })
        {
            ChartContral chart = window.transform.Find(name).GetComponent<ChartContral>();
            Boot.Until(() => chart.GetComponentsInChildren<ChartItemPoint>().Length == 2, name + " points");
            StandIn.Frames(120);
            Assert.Equal(new[] { "1天", "2天" }, Boot.Labels(chart.xLine.gameObject));
            Assert.Equal(new[] { "20", "40", "60", "80", "100" }, Boot.Labels(chart.yLine.gameObject));
            ChartItemPoint[] points = chart.GetComponentsInChildren<ChartItemPoint>();
            for (int i = 0; i < 2; i++)
            {
                // The x axis is split in two, so point i sits at zeroPix + (i+1)·lineLength/2 and
                // the second point reaches the axis end. y is the value as a share of 100 of the
                // axis length; for example, 75 gives zeroPix + 0.75·lineLength.
                Assert.Equal(chart.xLine.zeroPix + (i + 1) * chart.xLine.lineLength / 2, points[i].transform.localPosition.x, 3);
                Assert.Equal(chart.yLine.zeroPix + float.Parse(points[i].yValue) / 100 * chart.yLine.lineLength, points[i].transform.localPosition.y, 3);
                Assert.Equal(points[i].yValue + "%", points[i].valueLabel.text);
            }
        }
        ChartItemPoint[] games = window.transform.Find("MiniGameAccuracy").GetComponentsInChildren<ChartItemPoint>();
        // Per day in the mini games: day 1 had 3 of 4 right, giving 75, and day 2 had 2 of 5
        // right, giving 40.
        Assert.Equal(new[] { "75", "40" }, games.Select(p => p.yValue));
        // day 1: 3 of 4 answers right; day 2: no answers, so the score of its one studied character (0)
        ChartItemPoint[] characters = window.transform.Find("CharacterAccuracy").GetComponentsInChildren<ChartItemPoint>();
        Assert.Equal(new[] { "75", "0" }, characters.Select(p => p.yValue));
        Boot.NoErrors();
    }

    [Fact]
    public void MasteryChartShowsLearnedAndMasteredAsTwoBars()
    {
        Register();
        FinishDayOne();
        // 5 + 150 points each for characters 1 and 2, 5 for character 3; mastered from 100
        Quiz("1", "1", 1, 1, "2", 1, 1, "3", 1, 0);
        // The app starts afresh on the same data folder. The wait requires both the automatic
        // login and DayStarsInited() before the window opens.
        Boot.Fresh(StandIn.DataFolder);
        Boot.Until(() => Info.IsLoginWithOutLogin && Info.DayStarsInited(), "the login with the statistics");
        GameObject window = OpenStatistics();
        ChartContral chart = window.transform.Find("Mastery").GetComponent<ChartContral>();
        Boot.Until(() => chart.GetComponentsInChildren<ChartItemPrismatical>().Length == 2, "the bars");
        StandIn.Frames(120);
        Assert.Equal(new[] { "已学", "掌握" }, Boot.Labels(chart.xLine.gameObject));
        Assert.Equal(new[] { "2", "4", "6", "8", "10", "12" }, Boot.Labels(chart.yLine.gameObject));
        ChartItemPrismatical[] bars = chart.GetComponentsInChildren<ChartItemPrismatical>();
        // The mastered bar counts the two characters that reach 100. The y axis runs to 12, so
        // each sprite height is ceil(zeroPix + value/12·lineLength).
        Assert.Equal(new[] { "4", "2" }, bars.Select(b => b.valueLabel.text));
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal(chart.xLine.zeroPix + (i + 1) * chart.xLine.lineLength / 2, bars[i].transform.localPosition.x, 3);
            Assert.Equal(Mathf.CeilToInt(chart.yLine.zeroPix + float.Parse(bars[i].yValue) / 12 * chart.yLine.lineLength), bars[i].sprite.height);
        }
        // Each bar has its own fixed colour, given as 0–255 components divided by 255.
        Assert.Equal(new Color(245f / 255f, 92f / 255f, 20f / 255f, 1), bars[0].sprite.color);
        Assert.Equal(new Color(51 / 255f, 199 / 255f, 253 / 255f, 1), bars[1].sprite.color);
        Boot.NoErrors();
    }
}
