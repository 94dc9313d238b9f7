// The textbook course — choosing a book, the lesson list with its states and stars, studying a lesson,
// and the chosen book's dictionary.
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Boot;
using static CourseTests;

/// <summary>
/// Tests the textbook course: the book chooser, the lesson list with its states, locks and stars,
/// the chosen book's dictionary, and starting a lesson's study. Reached writes the chosen book and
/// reached lesson straight into Info, bypassing the UI. OpenList clicks JuniorButton, waits a fixed
/// twenty frames and returns the list window under the camera, so later lookups depend on that wait
/// being long enough. Text and Sprite read a label or sprite name at a path. Some tests insert
/// statistics rows through DBManager or restart the session to check what persists into the next
/// login.
/// </summary>
public class JuniorTests
{
    /// <summary>The session as the login leaves it for a student on the given book and lesson.</summary>
    static void Reached(string bid, string lesson)
    {
        // Only the book's own task is changed, so the reached lesson is looked up per book id.
        Info.StudentConfig.JuniorBid = bid;
        Info.GetJuniorTaskByBookId(bid).TodayLearned = lesson;
    }

    static Transform OpenList()
    {
        Click(Boot.Camera.transform.Find("JuniorButton"));
        // A fixed wait instead of a poll; the returned transform is null if the window was not
        // created in time.
        StandIn.Frames(20);
        return Boot.Camera.transform.Find("JuniorDayListWindow(Clone)");
    }

    static string Text(Transform root, string path)
    {
        return root.Find(path).GetComponent<UILabel>().text;
    }

    static List<LessonButtonContral> Lessons(Transform list)
    {
        return new List<LessonButtonContral>(list.GetComponentsInChildren<LessonButtonContral>());
    }

    static CharacterStatistics Statistics(string sid, string id, int study, int answer, int right)
    {
        // One statistics row for a student and character with the given study, answer and right
        // counts, ready for DBManager.
        return new CharacterStatistics { Sid = sid, Id = id, StudyCount = study, AnswerCount = answer, RightCount = right };
    }

    static string Sprite(Transform root, string path)
    {
        return root.Find(path).GetComponent<UISprite>().spriteName;
    }

    [Fact]
    public void ChoosingABookSavesItAndSwitchesTheCourse()
    {
        MainScene();
        Transform list = OpenList();
        // A new student has no book yet, so the list shows "0/0" and the chooser opens inside it
        // without a close button.
        Assert.Equal("0/0", Text(list, "Window/Page"));
        Transform select = list.Find("BookSelectWindow(Clone)/Window");
        Assert.Equal("选择书目", Sprite(select, "Title"));
        Assert.Equal("继续", Sprite(select, "SubmitButton"));
        Assert.False(select.Find("CloseButton").gameObject.activeSelf);
        Assert.True(select.Find("JuniorBid/2").GetComponent<UIToggle>().value);
        // The dictionary is opened while the chooser is still up, so the later checks show that an
        // open dictionary also follows the newly saved book.
        Click(list.Find("Window/DictButton"));
        StandIn.Frames(20);
        Transform dict = list.Find("JuniorDictWindow(Clone)");
        Click(select.Find("JuniorBid/3"));
        Click(select.Find("SubmitButton"));
        // Polls until the page label reflects book 3's lessons, which fit on one page.
        Boot.Until(() => Text(list, "Window/Page") == "1/1", "the lessons of the saved book");
        StandIn.Frames(20);
        Assert.Equal("20", Lessons(list)[0].Data.Id);
        // The list window and the dictionary each have a BookButton, and both must show the new
        // book's name and summary.
        foreach (Transform button in new[] { list.Find("Window/BookButton"), dict.Find("Window/BookButton") })
        {
            Assert.Equal("人教版一年级下册", Text(button, "Name"));
            Assert.Equal("一共5个生字，其中要求会写的有4个。", Text(button, "Info"));
        }
        Assert.Equal("春", dict.GetComponentInChildren<DictCharacterButtonContral>().label.text);

        Click(list.Find("Window/BookButton"));
        StandIn.Frames(20);
        select = list.Find("BookSelectWindow(Clone)/Window");
        // When a book is already chosen, the same window opens with the switch title and the saved
        // book checked.
        Assert.Equal("切换书目", Sprite(select, "Title"));
        Assert.True(select.Find("JuniorBid/3").GetComponent<UIToggle>().value);
        Click(select.Find("SubmitButton"));
        Assert.Contains("保存成功", Boot.Labels(Boot.Manager<MessageCenter>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).gameObject));
        // The save request has to be finished, not just started, when the message shows.
        Assert.False(select.GetComponentInParent<BookSelectWindowContral>().dataRequestBase.isRequesting);

        // Starting again over the same data folder and waiting for the next login shows that the
        // choice survives the restart, not only the running session.
        Boot.Fresh(StandIn.DataFolder);
        Boot.Until(() => Info.IsLoginWithOutLogin, "the next login");
        Assert.Equal("3", Info.StudentConfig.JuniorBid);
        Boot.NoErrors();
    }

    [Fact]
    public void TheBooksDictionaryShowsItsCharactersInPages()
    {
        MainScene();
        Reached("2", "2");
        Transform list = OpenList();
        Click(list.Find("Window/DictButton"));
        StandIn.Frames(20);
        Transform dict = list.Find("JuniorDictWindow(Clone)");
        List<DictCharacterButtonContral> characters = new List<DictCharacterButtonContral>(dict.GetComponentsInChildren<DictCharacterButtonContral>());
        // With lesson 2 reached, fifteen characters fit on the first page and the rest spill onto
        // a second.
        Assert.Equal("1/2", Text(dict, "Window/Page"));
        Assert.Equal(15, characters.Count);
        Assert.Equal(new[] { "天", "地", "人", "你", "一" }, characters.GetRange(0, 5).ConvertAll(x => x.label.text));
        Assert.Equal("yī", characters[4].spellLabel.text);
        // The first four entries show the not-learned background and 一 the learning one.
        Assert.Equal("小学生字表-未学", characters[0].background.spriteName);
        Assert.Equal("小学生字表-在学", characters[4].background.spriteName);
        Click(dict.Find("Window/NextButton"));
        Assert.Equal("2/2", Text(dict, "Window/Page"));
        Assert.Equal("水", dict.GetComponentInChildren<DictCharacterButtonContral>().label.text);
        Boot.NoErrors();
    }

    [Fact]
    public void LessonsShowTheirStateAndStarsSixAPage()
    {
        string sid = MainScene();
        Reached("2", "3");
        DBManager db = Boot.Manager<DBManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER);
        // Ids 8, 13 and 5 get one study, four answers and one right answer each; these rows drive
        // the first lesson's stars, while the second lesson shows none.
        foreach (string id in new[] { "8", "13", "5" })
        {
            db.InsertCharacterStatistics(Statistics(sid, id, 1, 4, 1));
        }
        db.InsertCharacterStatistics(Statistics(sid, "14", 2, 0, 0)); // studied, never answered
        Transform list = OpenList();
        Assert.Equal("1/2", Text(list, "Window/Page"));
        List<LessonButtonContral> lessons = Lessons(list);
        // Six lessons per page, numbered from 1; hanNum gives each number's written form.
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, lessons.ConvertAll(x => x.num.text));
        Assert.Equal("三课", lessons[2].hanNum.text);
        string[] backgrounds = { "已经", "已经", "正在", "未学" };
        for (int i = 0; i < backgrounds.Length; i++)
        {
            Assert.Equal("常用字课堂列表-" + backgrounds[i] + "背景", lessons[i].background.spriteName);
            // Only index 2, the reached lesson, shows its lock.
            Assert.Equal(i == 2, lessons[i].lockObj.activeSelf);
        }
        // (4 × 5 + 150 / 4 × 3) / 100 / 4 = 0.34375 → one full star and a little of the second
        Assert.Equal(new[] { 1f, 0.15f, 0f }, lessons[0].starControl.starSpriteList.ConvertAll(x => (float)System.Math.Round(x.fillAmount, 2)));
        Assert.Equal(0f, lessons[1].starControl.starSpriteList[0].fillAmount);

        Click(list.Find("Window/NextButton"));
        Assert.Equal("2/2", Text(list, "Window/Page"));
        Assert.Equal("7", Lessons(list)[0].num.text);
        // The next button hides on the last page and the previous button on the first.
        Assert.False(list.Find("Window/NextButton").gameObject.activeSelf);
        Click(list.Find("Window/PreButton"));
        Assert.Equal("1/2", Text(list, "Window/Page"));
        Assert.False(list.Find("Window/PreButton").gameObject.activeSelf);

        Click(list.Find("Window/CloseButton"));
        StandIn.Frames(20);
        Reached("2", "13"); // the book is done: its page 3 is past the end
        list = OpenList();
        // A reached lesson past the end still opens the list on its last page, which here holds
        // one lesson.
        Assert.Equal("2/2", Text(list, "Window/Page"));
        Assert.Single(Lessons(list));
        Boot.NoErrors();
    }

    [Fact]
    public void AStudiedLessonMovesTheBookOnAtTheNextLogin()
    {
        MainScene();
        Transform list = OpenList();
        // The chooser's default selection is submitted unchanged.
        Click(list.Find("BookSelectWindow(Clone)/Window/SubmitButton"));      // book 2, checked first
        Boot.Until(() => Text(list, "Window/Page") == "1/2", "the lessons of book 2");
        StandIn.Frames(20);
        Click(Lessons(list)[0].transform);
        ProcessContralBase process = null;
        // nowStep becomes zero or more once the study process has started, and the wait holds
        // until then.
        Boot.Until(() => (process = Boot.Find<ProcessContralBase>()) != null && process.nowStep >= 0, "the study scene");
        CharacterCardWindowContral card = Boot.Find<CharacterCardWindowContral>();
        // Each character of the first step is opened in turn; each wait holds until the card shows
        // that character and its sentence label before the next click.
        foreach (CharacterStudyButtonContral button in process.steps[0].GetComponentsInChildren<CharacterStudyButtonContral>())
        {
            Click(button.transform);
            Boot.Until(() => card.Character == button.Data && card.phraseGrid.sentenceButton.sentenceLabel.gameObject.activeSelf, button.Data.Source);
        }
        StudyTests.PlayToScores(process);
        Click(process.scoresContral.scoreWindow.transform.Find("FinishButton"));
        StudentStatisticsManager statistics = Boot.Manager<StudentStatisticsManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER);
        // Waits for the main scene and for the statistics upload to end, so the restart comes
        // after the study is recorded.
        Boot.Until(() => StandIn.LoadedScene == GlobalStaticParameter.SCENE_MAIN && !statistics.dataRequestAPIImp.IsRequesting, "the saved statistics");
        Restart();

        list = OpenList();
        // The prefix and suffix are stripped from the sprite names, leaving only the state words
        // for lessons 1 and 2.
        Assert.Equal(new[] { "已经", "正在" }, Lessons(list).GetRange(0, 2).ConvertAll(x => x.background.spriteName.Replace("常用字课堂列表-", "").Replace("背景", "")));
        Click(list.Find("Window/DictButton"));
        StandIn.Frames(20);
        Click(list.Find("JuniorDictWindow(Clone)").GetComponentsInChildren<DictCharacterButtonContral>()[1].transform);     // 地
        CharacterCardWindowContral dictCard = null;
        Boot.Until(() => (dictCard = list.GetComponentInChildren<CharacterCardWindowContral>()) != null && dictCard.Character != null, "地's card");
        // 地's card in the book dictionary loads the full character record, phrase included.
        Assert.Equal("地上", dictCard.Character.Phrase.Text);
        Boot.NoErrors();
    }

    [Fact]
    public void TodaysLessonStartsTheStudyWithItsCharacters()
    {
        MainScene();
        Reached("2", "3");
        Transform list = OpenList();
        List<LessonButtonContral> lessons = Lessons(list);
        // Index 3 is past the reached lesson, so clicking it opens the not-studied window under
        // the camera.
        Click(lessons[3].transform);
        StandIn.Frames(5);
        Assert.NotNull(Boot.Camera.transform.Find("UnStudyWindow(Clone)"));
        Click(lessons[2].transform);
        StandIn.Frames(5);
        // The locked reached lesson opens the VIP window inside the list, and the scene stays the
        // same.
        Assert.NotNull(list.Find("VIPOnlyWindow(Clone)"));
        Assert.Equal(GlobalStaticParameter.SCENE_MAIN, StandIn.LoadedScene);

        // The buttons drawn for lesson 3 are clicked again after the reached lesson changes, so
        // the click is judged by the state at click time.
        Reached("2", "2");
        Click(lessons[1].transform);
        Boot.Until(() => StandIn.LoadedScene == GlobalStaticParameter.SCENE_STUDY_CARD, "the study scene");
        DayContent lesson = (DayContent)GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY);
        Assert.Equal(new[] { "一", "二", "三", "上", "下" }, lesson.TodayTask.ConvertAll(x => x.Source));
        Assert.Equal("我有一个苹果。", lesson.TodayTask[0].Sentence.Text); // the whole record, as a day's
        // The extra frames let the study scene run before errors are checked.
        StandIn.Frames(30);
        Boot.NoErrors();
    }
}
