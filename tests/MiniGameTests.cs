// The mini-game day list, the game scene and its six games.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Boot;

/// <summary>
/// Tests the mini-game day list, the game scene and each game's answer rules by playing them
/// through their UI messages. DayList registers a new student through the login window, loads the
/// main scene and opens the day list. Game&lt;T&gt; puts a one-game DayContent in the global
/// parameters, pointing at the test server's bundle for that type, loads the game scene and waits
/// for its questions; an optional action can register a custom bundle first. The solver helpers
/// answer from each game's own data: Connection by group type, DailySort by sort value,
/// DescriptionCorrespondence by isRight. PlayThrough answers a game's two questions and presses
/// Next on the score window. Counted reads the statistics manager's private table, and the last
/// test checks the totals the server received.
/// </summary>
public class MiniGameTests
{
    static void Click(Component item)
    {
        item.gameObject.SendMessage("OnClick");
        StandIn.Frames(2);
    }

    /// <summary>A new student in the main scene with the mini-game day list open.</summary>
    static MiniGameListWindowControl DayList()
    {
        Boot.App();
        LoginWindowContral login = Info.ShowLoginWindow().GetComponent<LoginWindowContral>();
        // The register button creates a new account, and the OK button dismisses the confirmation
        // once the login is done.
        login.transform.Find("Window/Form/RegisterButton").gameObject.SendMessage("OnClick");
        Boot.Until(() => Info.IsLoginWithOutLogin, "the registration");
        login.transform.Find("Window/RegisterBack/OkButton").gameObject.SendMessage("OnClick");
        // The main scene is loaded directly rather than reached through the login flow.
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(2);
        Click(Boot.Camera.transform.Find("MiniGameButton"));
        MiniGameListWindowControl list = null;
        Boot.Until(() => (list = Boot.Find<MiniGameListWindowControl>()) != null && list.grid.transform.childCount > 0, "the day list");
        return list;
    }

    static List<MiniGameDayButtonControl> Days(MiniGameListWindowControl list)
    {
        return list.grid.GetComponentsInChildren<MiniGameDayButtonControl>().ToList();
    }

    /// <summary>The game scene for a day that has only this game, as StudyGame leaves it; waits for its questions.</summary>
    static T Game<T>(string type, System.Action bundle = null) where T : GameBaseContral
    {
        Boot.App();
        // The action runs before the day is set and the scene loads, so a bundle registered there
        // is in place when the game fetches its URL.
        if (bundle != null) bundle();
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, new DayContent
        {
            DayId = "1",
            GameList = new List<MiniGame> { new MiniGame { Id = "1", Type = type, Url = Boot.Server.BaseUrl + "/files/games/" + type + ".unity3d" } },
        });
        Application.LoadLevel(GlobalStaticParameter.SCENE_INTELLECT_GAME);
        T game = null;
        // totalStep stays zero until the game has built its questions from the bundle.
        Boot.Until(() => (game = Boot.Find<T>()) != null && game.totalStep > 0, "the questions of " + type);
        return game;
    }

    static void UntilStep(GameBaseContral game, int step)
    {
        Boot.Until(() => game.nowStep == step, "question " + (step + 1));
    }

    static ScoresContral Scores(GameBaseContral game)
    {
        return game.getScoresContral();
    }

    static void UntilScoreWindow(GameBaseContral game)
    {
        Boot.Until(() => Scores(game).scoreWindow.activeInHierarchy, "the score window");
    }

    /// <summary>What the statistics manager has counted for a game type so far.</summary>
    static AbilityStatistics Counted(MiniGameMainContral.Type type)
    {
        StudentStatisticsManager manager = Boot.Manager<StudentStatisticsManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER);
        // The table is a private field read by reflection; its keys are the enum names, so
        // Type.FindDifferent is looked up as "FindDifferent".
        System.Collections.Hashtable table = (System.Collections.Hashtable)typeof(StudentStatisticsManager)
            .GetField("abilityStatisticsTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(manager);
        return (AbilityStatistics)table[type.ToString()];
    }

    static List<ConnectionItem> Items(UIGrid grid)
    {
        return grid.GetComponentsInChildren<ConnectionItem>().ToList();
    }

    static void Link(ConnectionItem from, ConnectionItem to)
    {
        // A link is two clicks: the left item selects and the right item completes the pair.
        Click(from);
        Click(to);
    }

    static ConnectionItem Partner(ConnectionMainContral game, ConnectionItem item)
    {
        // The partner is the first right-hand item whose group type matches the given item's.
        return Items(game.grid2).First(x => x.group.type == item.group.type);
    }

    static void SolveConnection(ConnectionMainContral game)
    {
        foreach (ConnectionItem item in Items(game.grid1))
        {
            Link(item, Partner(game, item));
        }
    }

    static void Drop(DailySortItem picture, DailySortItem slot)
    {
        // This reproduces an NGUI drag: while the drag ends, UICamera.hoveredObject names the slot
        // as the drop target, and it is cleared afterwards so later events see no hover.
        picture.SendMessage("OnDragStart");
        UICamera.hoveredObject = slot.gameObject;
        picture.SendMessage("OnDragEnd");
        UICamera.hoveredObject = null;
        StandIn.Frames(2);
    }

    static void SolveDailySort(DailySortMainContral game)
    {
        foreach (DailySortItem slot in game.containerList)
        {
            // Each slot gets the picture with the same sort value, which is the right order.
            Drop(game.dragList.First(x => x.sort == slot.sort), slot);
        }
    }

    static void SolveDescription(DescriptionCorrespondenceMainContral game)
    {
        // One click on the picture marked isRight answers the question.
        Click(game.itemList.First(x => x.isRight));
    }

    [Fact]
    public void DayListPagesStatesLocksAndStartsAReachedDay()
    {
        MiniGameListWindowControl list = DayList();
        List<MiniGameDayButtonControl> days = Days(list);
        // Five days per page; a new student is learning day 1 and has no locked days.
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, days.Select(x => x.num.text));
        Assert.Equal("趣味游戏-列表-在学", days[0].background.spriteName);
        Assert.Equal("趣味游戏-列表-未学", days[1].background.spriteName);
        Assert.True(days.All(x => !x.lockObj.activeSelf));
        Click(list.nextButton.transform);
        Assert.Equal(new[] { "6", "7" }, Days(list).Select(x => x.num.text));
        Assert.False(list.nextButton.activeSelf);

        // The first entry of page two is day 6, past the student's day, so a message is shown
        // instead of a game.
        Click(Days(list)[0]);
        Assert.Contains("还没有学到这一天，先学习今天的内容吧", Boot.Labels(Boot.Camera));

        // a student on day 4 without VIP: days 3 and 4 are locked, past days are learned
        Info.StudyTask.DayId = "4";
        // Redrawing page 1 after changing DayId shows the new state without reopening the window.
        list.ShowDayPage("1");
        days = Days(list);
        Assert.Equal(new[] { false, false, true, true, false }, days.Select(x => x.lockObj.activeSelf));
        Assert.Equal("趣味游戏-列表-已学", days[0].background.spriteName);
        Assert.Equal("趣味游戏-列表-在学", days[3].background.spriteName);
        Click(days[2]);
        Assert.Contains("开通会员后才能学习这一课", Boot.Labels(Boot.Camera));

        Click(days[0]);
        Boot.Until(() => Boot.Find<ConnectionMainContral>() != null && Boot.Find<ConnectionMainContral>().totalStep > 0, "day 1's first game");
        // The started day is placed in the global parameters, as in Game<T>.
        Assert.Equal("1", ((DayContent)GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY)).DayId);
        Boot.NoErrors();
    }

    [Fact]
    public void ConnectionKeepsRightPairsUnlinksAWrongSetAndMovesOn()
    {
        ConnectionMainContral game = Game<ConnectionMainContral>("Connection");
        Assert.Equal("趣味游戏-标题-连一连", game.title.GetComponent<UISprite>().spriteName);
        List<ConnectionItem> left = Items(game.grid1);
        // Left 0 and 1 are crossed to each other's partners, while left 2 is paired correctly.
        Link(left[0], Partner(game, left[1]));
        Link(left[1], Partner(game, left[0]));
        Link(left[2], Partner(game, left[2]));
        // A line is drawn for each link as it is made, right or wrong.
        Assert.Equal(3, game.lineTool.lines.Count);
        // The fourth link completes the set and triggers the check: the wrong sound plays, the two
        // wrong lines go, the right ones stay and the question does not advance.
        Link(left[3], Partner(game, left[3]));
        Assert.Equal("错误背景音-2", Boot.Camera.GetComponent<AudioSource>().clip.name);
        Assert.Equal(2, game.lineTool.lines.Count);
        Assert.Equal(new[] { false, false, true, true }, left.Select(x => x.isRight));
        Assert.False(left[0].isCheck);
        Assert.Equal(0, game.nowStep);

        Link(left[0], Partner(game, left[0]));
        Link(left[1], Partner(game, left[1]));
        UntilStep(game, 1);
        // The next question refills the left grid with four items and starts with no lines.
        Assert.Equal(4, Items(game.grid1).Count);
        Assert.Empty(game.lineTool.lines);
        SolveConnection(game);
        UntilScoreWindow(game);
        Assert.Equal("5", Scores(game).scoreLabel.text);
        Boot.NoErrors();
    }

    [Fact]
    public void DailySortSendsMisplacedPicturesBackAndMovesOnInOrder()
    {
        DailySortMainContral game = Game<DailySortMainContral>("DailySort");
        Assert.Equal("按先后顺序排一排", game.desLabel.text);
        // The pictures are listed in slot order, so pictures[i] belongs in containerList[i].
        List<DailySortItem> pictures = game.containerList.Select(slot => game.dragList.First(x => x.sort == slot.sort)).ToList();
        Drop(pictures[0], game.containerList[1]);
        Drop(pictures[1], game.containerList[0]);
        Drop(pictures[2], game.containerList[2]);
        // A misplaced picture returns to the parent stored in its parent field, while a correctly
        // placed one stays in its slot.
        Assert.Equal(pictures[0].parent, pictures[0].transform.parent);
        Assert.Equal(pictures[1].parent, pictures[1].transform.parent);
        Assert.Equal(game.containerList[2].transform, pictures[2].transform.parent);
        Assert.Equal(0, game.nowStep);

        Drop(pictures[0], game.containerList[0]);
        Drop(pictures[1], game.containerList[1]);
        UntilStep(game, 1);
        // When the question advances, every picture is back under its stored parent.
        Assert.True(game.dragList.All(x => x.transform.parent == x.parent));
        Boot.NoErrors();
    }

    [Fact]
    public void DescriptionCorrespondenceMarksTheRightPictureAndDisablesAWrongOne()
    {
        DescriptionCorrespondenceMainContral game = Game<DescriptionCorrespondenceMainContral>("DescriptionCorrespondence");
        Assert.Equal("谁有长长的鼻子？", game.desLabel.text);
        Assert.Equal(new[] { "大象" }, game.itemList.Where(x => x.isRight).Select(x => x.GetComponentInChildren<UITexture>().mainTexture.name));
        DescriptionCorrespondenceItem wrong = game.itemList.First(x => !x.isRight);
        Click(wrong);
        // A wrong choice disables its collider and plays a scale tween.
        Assert.False(wrong.GetComponent<BoxCollider>().enabled);
        Assert.NotNull(wrong.GetComponentInChildren<TweenScale>());
        // SendMessage ignores colliders, so the second click still reaches the handler; it counts
        // as a second answer but does not advance the question.
        Click(wrong);
        Assert.Equal(0, game.nowStep);
        Assert.Equal(2, Counted(MiniGameMainContral.Type.DescriptionCorrespondence).AnswerCount);

        DescriptionCorrespondenceItem right = game.itemList.First(x => x.isRight);
        Click(right);
        Assert.NotNull(right.rightSprite.GetComponent<TweenAlpha>());
        UntilStep(game, 1);
        Assert.Equal("谁会下蛋？", game.desLabel.text);
        Boot.NoErrors();
    }

    [Fact]
    public void FindDifferentMarksEachFoundSpotOnBothPicturesAndMovesOnWhenAllAreFound()
    {
        FindDifferentMainContral game = Game<FindDifferentMainContral>("FindDifferent");
        StandIn.Frames(2);
        ClickItem[] left = game.left.GetComponentsInChildren<ClickItem>();
        ClickItem[] right = game.right.GetComponentsInChildren<ClickItem>();
        Assert.Equal(3, left.Length);
        // The left picture's spots start invisible, the right picture's fully visible.
        Assert.True(left[0].GetComponent<UISprite>().alpha < 0.01f);
        Assert.Equal(1f, right[0].GetComponent<UISprite>().alpha);
        Click(left[0]);
        Click(right[1]);
        // A click also marks the matching spot on the other picture: left 0 marks right 0, and
        // right 1 marks left 1.
        Assert.True(left[1].isRight && right[0].isRight);
        Assert.Equal(2, game.left.GetComponentsInChildren<UISprite>().Count(x => x.name == "rightMark(Clone)"));
        Assert.Equal(2, game.right.GetComponentsInChildren<UISprite>().Count(x => x.name == "rightMark(Clone)"));
        // Clicking a spot already found does not raise rightCount.
        Click(left[0]);
        Assert.Equal(2, game.rightCount);
        Assert.Equal(0, game.nowStep);
        Click(left[2]);
        UntilStep(game, 1);
        Assert.Equal(2, Counted(MiniGameMainContral.Type.FindDifferent).AnswerCount);
        Assert.Equal(1, Counted(MiniGameMainContral.Type.FindDifferent).RightCount);
        Boot.NoErrors();
    }

    [Fact]
    public void FindSameMovesOnWithThePairAndMarksAWrongPicture()
    {
        FindSameMainContral game = Game<FindSameMainContral>("FindSame");
        string right = game.nowPair.rightTexture.name;
        // Any answer whose texture name differs from the current pair's right texture is wrong.
        UITexture wrong = game.answersList.First(x => x.mainTexture.name != right);
        Click(wrong);
        Assert.Equal(Color.grey, wrong.color);
        Assert.False(wrong.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, game.nowStep);
        Click(game.answersList.First(x => x.mainTexture.name == right));
        UntilStep(game, 1);
        Assert.NotEqual(right, game.nowPair.rightTexture.name);
        // The next pair re-enables every answer's collider, including the one greyed out before.
        Assert.True(game.answersList.All(x => x.GetComponent<BoxCollider>().enabled));
        Boot.NoErrors();
    }

    [Fact]
    public void FindSameQuestionsSharingTheirPicturesAllRun()
    {
        FindSameMainContral game = Game<FindSameMainContral>("FindSame", () =>
        {
            GameObject bundle = StandIn.NewPrefab("FindSame");
            FindSamePrefab prefab = bundle.AddComponent<FindSamePrefab>();
            for (int q = 0; q < 5; q++)
            {
                FindSameQuestion question = GamePrefabs.Child<FindSameQuestion>(bundle, "Question");
                foreach (string name in new[] { "猫", "狗", "兔", "猴" })
                {
                    // Each question uses the same four names on both sides, with new 2×2 textures,
                    // so answers match by name only and repeat across all five questions.
                    question.itemList.Add(new FindSamePicPair { leftTexture = new Texture2D(2, 2) { name = name }, rightTexture = new Texture2D(2, 2) { name = name } });
                }
                prefab.questionList.Add(question);
            }
            StandIn.RegisterBundle(Boot.Server.BaseUrl + "/files/games/FindSame.unity3d", bundle);
        });
        for (int step = 0; step < 5; step++)
        {
            UntilStep(game, step);
            Click(game.answersList.First(x => x.mainTexture.name == game.nowPair.rightTexture.name));
        }
        UntilScoreWindow(game);
        Boot.NoErrors();
    }

    [Fact]
    public void ColorGraphicsMovesOnOnlyWhenTheRegionsHaveThePatternsColours()
    {
        ColorGraphicsMainContral game = Game<ColorGraphicsMainContral>("ColorGraphics");
        palettePanelContral palette = game.GetComponentInChildren<palettePanelContral>();
        // Picks a palette toggle by its colour name, then clicks the draw item in the given
        // region.
        System.Action<string, int> paint = (color, region) =>
        {
            Click(palette.toggles.First(x => x.name == color));
            Click(game.drawColorPanelContral.panelList[region].GetComponentInChildren<DrawItemContral>());
        };
        Assert.Equal(new[] { "ff0000", "00ff00" }, game.colorPanelContral.panelList.Select(x => x.GetComponentInChildren<ColorParam>().color));
        paint("ff0000", 0);
        paint("0000ff", 1);
        // "0000ff" is painted as pure blue, Color(0, 0, 1).
        Assert.Equal(new Color(0, 0, 1), game.drawColorPanelContral.panelList[1].GetComponentInChildren<UISprite>().color);
        // CheckAnswer is called directly; with region 1 blue instead of green the question stays
        // put.
        game.CheckAnswer();
        StandIn.Frames(2);
        Assert.Equal(0, game.nowStep);
        paint("00ff00", 1);
        game.CheckAnswer();
        UntilStep(game, 1);
        // The next question's pattern colours replace the first ones.
        Assert.Equal(new[] { "1", "1" }, game.drawColorPanelContral.panelList.Select(x => x.GetComponentInChildren<ColorParam>().color));
        Boot.NoErrors();
    }

    /// <summary>Solves both questions of a running game, then goes on from its score window.</summary>
    static void PlayThrough<T>(T game, System.Action<T> solve) where T : GameBaseContral
    {
        // Each game in the day's sequence is waiting for its questions, which arrive after it
        // becomes active.
        Boot.Until(() => game.totalStep > 0, "the questions of " + game.type);
        solve(game);
        UntilStep(game, 1);
        solve(game);
        UntilScoreWindow(game);
        // Next on the score window hands over to the day's next game, or back to the main scene
        // after the last.
        Click(Scores(game).scoreWindow.transform.Find("NextButton"));
    }

    /// <summary>From the main scene: the day list, then the first day's games.</summary>
    static void PlayDayOne()
    {
        Click(Boot.Camera.transform.Find("MiniGameButton"));
        MiniGameListWindowControl list = null;
        Boot.Until(() => (list = Boot.Find<MiniGameListWindowControl>()) != null && list.grid.transform.childCount > 0, "the day list");
        Click(Days(list)[0]);
        ConnectionMainContral connection = null;
        // The games run in order Connection, DailySort, DescriptionCorrespondence; each is found
        // only after the one before has handed over.
        Boot.Until(() => (connection = Boot.Find<ConnectionMainContral>()) != null, "the first game");
        PlayThrough(connection, SolveConnection);
        PlayThrough(Boot.Find<DailySortMainContral>(), SolveDailySort);
        PlayThrough(Boot.Find<DescriptionCorrespondenceMainContral>(), SolveDescription);
        // Boot.Camera is checked first because it can be null while scenes switch.
        Boot.Until(() => Boot.Camera != null && Boot.Camera.transform.Find("MiniGameButton") != null, "the main scene");
    }

    [Fact]
    public void TheDaysGamesRunInTurnAndTheirStatisticsAreSent()
    {
        Click(Days(DayList())[0]);
        ConnectionMainContral connection = null;
        Boot.Until(() => (connection = Boot.Find<ConnectionMainContral>()) != null && connection.totalStep > 0, "the first game");
        MiniGameMainContral main = Boot.Find<MiniGameMainContral>();
        Assert.Equal(new[] { "Connection" }, main.games.Where(x => x.gameObject.activeSelf).Select(x => x.name));
        // One wrong link is made before the solve, which is why Connection's answer count is 3
        // against 2 for the other games.
        Link(Items(connection.grid1)[0], Items(connection.grid2).First(x => x.group.type != Items(connection.grid1)[0].group.type));
        PlayThrough(connection, SolveConnection);

        DailySortMainContral sort = Boot.Find<DailySortMainContral>();
        // A finished game is deactivated when the next one starts.
        Assert.False(connection.gameObject.activeSelf);
        Assert.Equal("趣味游戏-标题-排序", sort.title.GetComponent<UISprite>().spriteName);
        PlayThrough(sort, SolveDailySort);
        PlayThrough(Boot.Find<DescriptionCorrespondenceMainContral>(), SolveDescription);

        Dictionary<string, Server.AbilityTotal> totals = null;
        // Waits until the server holds totals for all three game types.
        Boot.Until(() => (totals = Boot.Server.AbilityTotals(Info.Student.Sid)).Count == 3, "the statistics on the server");
        Assert.Equal(new[] { 3, 2, 2 }, new[] { "Connection", "DailySort", "DescriptionCorrespondence" }.Select(x => totals[x].AnswerCount));
        Assert.True(totals.Values.All(x => x.RightCount == 2 && x.GameCount == 1 && x.GameTime > 0));
        Boot.Until(() => Boot.Camera != null && Boot.Camera.transform.Find("MiniGameButton") != null, "the main scene");

        // The same day again in the same session: its bundles are already loaded.
        PlayDayOne();
        // A second play of the same day adds a second Connection game to the server totals.
        Boot.Until(() => Boot.Server.AbilityTotals(Info.Student.Sid)["Connection"].GameCount == 2, "the second statistics");
        Boot.NoErrors();
    }
}
