// Issue 7: the study scene — card, associate, situation and read steps, the sentence game, scores, the whole
// scene and loadAndDownloadTest.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StudyTests
{
    static StudentStatisticsManager Statistics
    {
        get { return Boot.Manager<StudentStatisticsManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER); }
    }

    /// <summary>A registered student starts day 1 the way a day button does; returns the scene's process controller.</summary>
    static ProcessContralBase Study(StudyButtonContral.StudyType type)
    {
        Boot.App();
        StudentInfoManager info = Boot.Manager<StudentInfoManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
        GameObject login = info.ShowLoginWindow();
        login.transform.Find("Window/Form/RegisterButton").gameObject.SendMessage("OnClick");
        Boot.Until(() => info.IsLoginWithOutLogin, "the registration");
        login.transform.Find("Window/RegisterBack/OkButton").gameObject.SendMessage("OnClick");
        GameObject go = new GameObject("DayButton");
        StudyButtonContral button = go.AddComponent<StudyButtonContral>();
        button.dataRequestBase = GamePrefabs.Request(go, false);
        button.studyType = type;
        button.StartStudyCharacterByDayId("1");
        Boot.Until(() => Boot.Find<ProcessContralBase>() != null && Boot.Find<ProcessContralBase>().nowStep >= 0, "the study scene");
        return Boot.Find<ProcessContralBase>();
    }

    static GameObject Button(string path)
    {
        Transform at = Boot.Find<ProcessContralBase>().transform.Find(path);
        Assert.True(at != null, "no " + path);
        return at.gameObject;
    }

    /// <summary>What StudentStatisticsManager has collected for a character (its table is private).</summary>
    static CharacterStatistics Collected(string id)
    {
        System.Collections.Hashtable table = (System.Collections.Hashtable)typeof(StudentStatisticsManager)
            .GetField("characterStatisticsTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Statistics);
        return (CharacterStatistics)table[id];
    }

    static int StudyCount(string id)
    {
        CharacterStatistics s = Collected(id);
        return s == null ? 0 : s.StudyCount;
    }

    [Fact]
    public void CardStepShowsEachCharacterWithItsPhrasesAndSentence()
    {
        ProcessContralBase process = Study(StudyButtonContral.StudyType.Card);
        CharacterCardWindowContral card = Boot.Find<CharacterCardWindowContral>();
        Boot.Until(() => card.Character != null, "the first character");
        Assert.Equal("一", card.characterCard.ziLabel.text);
        Assert.Equal("yī", card.characterCard.spellLabel.text);
        Assert.True(card.characterCard.audio.isPlaying);
        Boot.Until(() => card.phraseGrid.sentenceButton.sentenceLabel.gameObject.activeSelf, "the phrases and the sentence");
        Assert.Equal(new[] { "[232323][ff0000]一[-]个[-]", "[232323][ff0000]一[-]天[-]" },
            card.phraseGrid.grid.GetComponentsInChildren<PhraseButton>().Select(p => p.text.text));
        Assert.Equal("[232323]我有[ff0000]一[-]个苹果。[-]", card.phraseGrid.sentenceButton.sentenceLabel.text);
        Assert.Equal(1, StudyCount("1"));
        List<CharacterStudyButtonContral> buttons = process.steps[0].GetComponentsInChildren<CharacterStudyButtonContral>().ToList();
        Assert.Equal(new[] { "一", "二", "三", "十" }, buttons.Select(b => b.label.text));
        buttons[3].gameObject.SendMessage("OnClick");
        Boot.Until(() => card.Character.Id == "4", "the last character");
        Assert.Equal(CharacterStudyButtonContral.State.studying, buttons[3].CharacterState);
        Assert.Equal(CharacterStudyButtonContral.State.learned, buttons[0].CharacterState);
        Assert.True(process.nextButton.activeSelf);
        Assert.Equal(1, StudyCount("4"));
        Boot.NoErrors();
    }
}
