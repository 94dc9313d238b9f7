// The dictionary — browsing, a character's content and its tabs, the learning-state editor — and the
// DIY review, each opened from the main scene's buttons.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Boot;

/// <summary>
/// Drives the dictionary and DIY review windows through simulated clicks and checks what they
/// render: sprite names, labels, lock objects and which child windows exist. Click sends OnClick
/// and waits three frames. Open clicks a button under the UI camera and polls until the window
/// component appears. Content polls a window's children for a sub-view that loads later. Each test
/// first builds the student's learning state with CourseTests.MainScene and FinishDay, then opens a
/// window from the main scene and ends with Boot.NoErrors.
/// </summary>
public class DictTests
{
    static void Click(Component at)
    {
        // SendMessage calls OnClick on every component of the object, the way NGUI delivers a
        // click; the three frames let the handler's follow-up work land before the caller reads
        // state.
        at.gameObject.SendMessage("OnClick");
        StandIn.Frames(3);
    }

    static T Open<T>(string button) where T : Component
    {
        // Transform.Find with a bare name searches only the camera's direct children, so the
        // button must sit right under it.
        Click(Boot.Camera.transform.Find(button));
        T window = null;
        // The lambda stores the found component as a side effect, so when the wait ends the
        // variable already holds the instance that ended it; the button name labels the wait.
        Boot.Until(() => (window = Boot.Find<T>()) != null, button);
        return window;
    }

    static List<T> Items<T>(UIGrid grid) where T : Component
    {
        // Without includeInactive, GetComponentsInChildren skips inactive objects, so the count is
        // what the grid currently shows.
        return grid.GetComponentsInChildren<T>().ToList();
    }

    static bool Shown(string window)
    {
        // Instantiated prefabs are named with Unity's "(Clone)" suffix, so "VIPOnlyWindow" matches
        // the spawned instance directly under the camera.
        return Boot.Camera.transform.Find(window + "(Clone)") != null;
    }

    static T Content<T>(Component content) where T : Component
    {
        T shown = null;
        Boot.Until(() => (shown = content.GetComponentInChildren<T>()) != null, typeof(T).Name);
        return shown;
    }

    static DictCharacterContentButtonBase Tab(DictCharacterContentWindowContral content, string name)
    {
        // The path is built from the tab name, e.g. "Associate" gives "Window/Tabs/AssociateTab".
        return content.transform.Find("Window/Tabs/" + name + "Tab").GetComponent<DictCharacterContentButtonBase>();
    }

    [Fact]
    public void BrowseShowsFifteenAPageByLearningStateAndLocksBeyondTheFreeRange()
    {
        CourseTests.MainScene();
        // Finishing days 1 to 3 sets the learned and learning lists that pick each entry's
        // background.
        foreach (string day in new[] { "1", "2", "3" }) CourseTests.FinishDay(day);
        DictWindowContral dict = Open<DictWindowContral>("DictButton");
        List<DictCharacterButtonContral> items = Items<DictCharacterButtonContral>(dict.grid);
        // Fifteen per page; the second page holds 12, so this dictionary has 27 entries and the
        // label reads "1/2".
        Assert.Equal(15, items.Count);
        Assert.Equal("1/2", dict.nowPageLabel.text);
        Assert.False(dict.preButton.activeSelf);
        Assert.True(dict.nextButton.activeSelf);
        Assert.Equal(new[] { "一", "yī", "常用字字典已学背景" }, new[] { items[0].label.text, items[0].spellLabel.text, items[0].background.spriteName });
        Assert.Equal("山", items[12].label.text);
        Assert.Equal("常用字字典在学背景", items[12].background.spriteName);
        // The lock starts at index 12: the first twelve entries are open, and the thirteenth is
        // locked even though it is in the learning state.
        Assert.False(items[11].lockObj.activeSelf);
        Assert.True(items[12].lockObj.activeSelf);
        Click(items[12]);
        Assert.True(Shown("VIPOnlyWindow"));

        // nextButton is a GameObject, so its UIButton is clicked.
        Click(dict.nextButton.GetComponent<UIButton>());
        items = Items<DictCharacterButtonContral>(dict.grid);
        Assert.Equal(12, items.Count);
        Assert.Equal("2/2", dict.nowPageLabel.text);
        Assert.True(dict.preButton.activeSelf);
        Assert.False(dict.nextButton.activeSelf);
        Assert.Equal("常用字字典未学背景", items[0].background.spriteName);
        // The first entry of page two shows the not-learned background, and clicking it opens the
        // not-studied window instead of the content window.
        Click(items[0]);
        Assert.True(Shown("UnStudyCharacterWindow"));
        Boot.NoErrors();
    }

    [Fact]
    public void AStudiedCharacterOpensOnItsCardAndEachTabShowsItsContentOrIsHidden()
    {
        CourseTests.MainScene();
        CourseTests.FinishDay("1");
        DictWindowContral dict = Open<DictWindowContral>("DictButton");
        // The music source is taken before the content window opens, so its mute flag can be
        // compared while the window is up and after it closes.
        MuteAudioSource music = GameObject.FindGameObjectWithTag("MainMusic").GetComponent<MuteAudioSource>();
        Click(Items<DictCharacterButtonContral>(dict.grid)[1]);
        DictCharacterContentWindowContral content = Content<DictCharacterContentWindowContral>(dict);
        Assert.Equal("二", Content<CharacterCardWindowContral>(content).characterCard.ziLabel.text);
        Assert.Equal(0, Boot.Manager<UIPanel>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING).alpha);   // the loading overlay is gone
        Assert.True(music.audioSource.mute);
        Click(Tab(content, "Associate"));
        Assert.Equal("二", Content<CharacterAssociateWindowContral>(content).characterCard.ziLabel.text);
        // A tab replaces the previous view: once Associate is shown, the card view is gone, not
        // just hidden.
        Assert.Null(content.GetComponentInChildren<CharacterCardWindowContral>());
        Click(Tab(content, "Situation"));
        Assert.NotNull(Content<SituationContral>(content));
        Click(Tab(content, "Structure"));
        Assert.NotNull(Content<WriteSequenceWithStructrue>(content));
        Click(content.transform.Find("Window/CloseButton"));
        // Unity's overloaded == reports a destroyed object as null, so this waits for the window
        // to be destroyed.
        Boot.Until(() => content == null, "the content window closed");
        Assert.False(music.audioSource.mute);

        // 天 has no associate and no situation bundles
        Click(Items<DictCharacterButtonContral>(dict.grid)[7]);
        content = Content<DictCharacterContentWindowContral>(dict);
        Assert.Equal("天", Content<CharacterCardWindowContral>(content).characterCard.ziLabel.text);
        // A tab with nothing to show is deactivated; Card and Structure stay active for this
        // character.
        Assert.Equal(new[] { true, false, false, true },
            new[] { "Card", "Associate", "Situation", "Structure" }.Select(t => Tab(content, t).gameObject.activeSelf));
        Boot.NoErrors();
    }

    [Fact]
    public void TheStateEditorIsForVipsAndItsChangesReachTheListsAndThePage()
    {
        string sid = CourseTests.MainScene();
        CourseTests.FinishDay("1");
        DictWindowContral dict = Open<DictWindowContral>("DictButton");
        Click(dict.transform.Find("Window/ConfigButton"));
        Assert.True(Shown("VIPOnlyWindow"));
        // The VIP gate shows its window instead of creating the editor.
        Assert.Null(Boot.Find<DictConfigWindowContral>());

        Boot.Server.MakeVip(sid, 30);
        // The restart makes the session pick up the VIP status just granted on the server.
        CourseTests.Restart();
        dict = Open<DictWindowContral>("DictButton");
        Click(dict.transform.Find("Window/ConfigButton"));
        DictConfigWindowContral config = Boot.Find<DictConfigWindowContral>();
        List<DictCharacterConfigButtonContral> items = Items<DictCharacterConfigButtonContral>(config.grid);
        // Each click cycles the entry's state; the four backgrounds asserted below record where
        // each cycle ended.
        Click(items[0]);                         // learned → not learned
        Click(items[4]);                         // learning stays
        Click(items[8]);                         // not learned → rejected
        Click(items[8]);                         // a second click undoes it
        Click(items[9]);
        Assert.Equal(new[] { "常用字字典未学背景", "常用字字典在学背景", "常用字字典未学背景", "常用字字典不学背景" },
            new[] { items[0], items[4], items[8], items[9] }.Select(i => i.background.spriteName));
        Click(config.transform.Find("Window/SubmitButton"));
        Boot.Until(() => config == null, "the editor closed");
        Assert.Contains("保存成功", Boot.Find<MessageCenter>().GetComponentsInChildren<UILabel>().Select(l => l.text));
        // Index i here matches id i+1: entry 0 leaves the learned list, and entry 9 (id "10")
        // becomes the only rejected id.
        Assert.Equal(new[] { "2", "3", "4" }, Info.learnedList.ToArray());
        Assert.Equal(new[] { "10" }, Info.rejectList.ToArray());
        Assert.Equal(new[] { "5", "6", "7", "8" }, Info.learningList.ToArray());
        // The dictionary page, still open behind the editor, shows the submitted states without
        // being reopened.
        List<DictCharacterButtonContral> page = Items<DictCharacterButtonContral>(dict.grid);
        Assert.Equal("常用字字典未学背景", page[0].background.spriteName);
        Assert.Equal("常用字字典不学背景", page[9].background.spriteName);
        Boot.NoErrors();
    }

    [Fact]
    public void DiyReviewPicksUpToTenLearnedCharactersByProficiencyAndStudiesThem()
    {
        CourseTests.MainScene();
        StudentStatisticsManager statistics = Boot.Manager<StudentStatisticsManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER);
        foreach (StudentStatisticsManager.CharacterCountType type in new[] { StudentStatisticsManager.CharacterCountType.studyCount,
            StudentStatisticsManager.CharacterCountType.answerCount, StudentStatisticsManager.CharacterCountType.rightCount })
        {
            // Gives character id 3 statistics entries, passing 0 for study, answer and right
            // counts, so its proficiency sorts it differently from the rest: last in the default
            // order, first once the toggle flips it.
            statistics.AddCharacterStatistics(type, new Character { Id = "3" }, 0);
        }
        foreach (string d in new[] { "1", "2", "3" }) CourseTests.FinishDay(d);
        CourseTests.Restart();
        Open<DictWindowContral>("DictButton");          // fills the local dictionary the review reads its characters from
        DIYReviewWindowContral review = Open<DIYReviewWindowContral>("DIYReviewButton");
        Boot.Until(() => Items<CharacterProficiencyShowItem>(review.grid).Count == 10, "the first page");
        Assert.True(review.nextButton.activeSelf);
        Assert.NotEqual("三", Items<CharacterProficiencyShowItem>(review.grid)[0].label.text);
        Click(review.toggle);
        Boot.Until(() => Items<CharacterProficiencyShowItem>(review.grid).Count == 10, "the first page, the other way");
        Assert.Equal("三", Items<CharacterProficiencyShowItem>(review.grid)[0].label.text);

        Assert.Equal("按钮背景-小3", review.startButtonSprite.spriteName);
        Assert.False(review.startButtonSprite.GetComponent<BoxCollider>().enabled);
        // StartReview is called directly because the start button's collider is disabled while
        // nothing is chosen; it answers with a message instead of starting.
        review.StartReview();
        Assert.Contains("至少选择一个字", Boot.Find<MessageCenter>().GetComponentsInChildren<UILabel>().Select(l => l.text));
        // Index 0 is clicked each time because each click moves that entry into the review grid
        // and the rest shift up.
        for (int i = 0; i < 10; i++)
        {
            Click(Items<CharacterProficiencyShowItem>(review.grid)[0]);
        }
        Click(review.nextButton.GetComponent<UIButton>());
        // Only two entries remain, so the next pick goes past the cap of ten and is refused with a
        // message.
        Boot.Until(() => Items<CharacterProficiencyShowItem>(review.grid).Count == 2, "the second page");
        Click(Items<CharacterProficiencyShowItem>(review.grid)[0]);
        Assert.Contains("最多添加10个字", Boot.Find<MessageCenter>().GetComponentsInChildren<UILabel>().Select(l => l.text));
        Assert.Equal(10, Items<CharacterShowOnly>(review.toReviewGrid).Count);
        Click(Items<CharacterShowOnly>(review.toReviewGrid)[0]);     // 三 back to the learned list
        // Returning 三 puts it back in the list, so this page now shows three entries.
        Assert.Equal(3, Items<CharacterProficiencyShowItem>(review.grid).Count);
        // Each chosen item's Data holds a character id, in the order it was picked; the study
        // day's task list must keep that order.
        string[] chosen = Items<CharacterShowOnly>(review.toReviewGrid).Select(c => c.Data).ToArray();

        Click(review.transform.Find("Window/StartButton"));
        Boot.Until(() => StandIn.LoadedScene == GlobalStaticParameter.SCENE_STUDY_CARD, "the study scene");
        DayContent day = (DayContent)GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY);
        Assert.Equal(chosen, day.TodayTask.Select(c => c.Id).ToArray());
        CharacterCardWindowContral card = Content<CharacterCardWindowContral>(Boot.Camera.transform);
        Boot.Until(() => card.characterCard.ziLabel.text == day.TodayTask[0].Source, "the first chosen character's card");
        Boot.NoErrors();
    }
}
