// The study scene — card, associate, situation and read steps, the sentence game, scores, the whole
// scene and loadAndDownloadTest.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StudyTests
{
    /// <summary>
    /// The statistics manager is looked up by its global object name on every access.
    /// </summary>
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
        // nowStep becomes non-negative once the scene has entered a step, so this waits for the
        // scene to load and start rather than merely exist.
        Boot.Until(() => Boot.Find<ProcessContralBase>() != null && Boot.Find<ProcessContralBase>().nowStep >= 0, "the study scene");
        return Boot.Find<ProcessContralBase>();
    }

    static GameObject Button(string path)
    {
        Transform at = Boot.Find<ProcessContralBase>().transform.Find(path);
        // Fails with the missing path in the message instead of a null reference.
        Assert.True(at != null, "no " + path);
        return at.gameObject;
    }

    /// <summary>What StudentStatisticsManager has collected for a character (its table is private).</summary>
    static CharacterStatistics Collected(string id)
    {
        System.Collections.Hashtable table = (System.Collections.Hashtable)typeof(StudentStatisticsManager)
            .GetField("characterStatisticsTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Statistics);
        // A character with nothing recorded yields null; StudyCount below turns that into 0.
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
        // The card's voice is playing as soon as the first character is set.
        Assert.True(card.characterCard.audio.isPlaying);
        Boot.Until(() => card.phraseGrid.sentenceButton.sentenceLabel.gameObject.activeSelf, "the phrases and the sentence");
        // The phrase and sentence texts carry NGUI colour tags: the text in one colour, with the
        // studied character set off in red.
        Assert.Equal(new[] { "[232323][ff0000]一[-]个[-]", "[232323][ff0000]一[-]天[-]" },
            card.phraseGrid.grid.GetComponentsInChildren<PhraseButton>().Select(p => p.text.text));
        Assert.Equal("[232323]我有[ff0000]一[-]个苹果。[-]", card.phraseGrid.sentenceButton.sentenceLabel.text);
        // Showing a card counts one study of that character.
        Assert.Equal(1, StudyCount("1"));
        List<CharacterStudyButtonContral> buttons = process.steps[0].GetComponentsInChildren<CharacterStudyButtonContral>().ToList();
        Assert.Equal(new[] { "一", "二", "三", "十" }, buttons.Select(b => b.label.text));
        buttons[3].gameObject.SendMessage("OnClick");
        Boot.Until(() => card.Character.Id == "4", "the last character");
        // Choosing another character marks it as being studied and the one left behind as learned.
        Assert.Equal(CharacterStudyButtonContral.State.studying, buttons[3].CharacterState);
        Assert.Equal(CharacterStudyButtonContral.State.learned, buttons[0].CharacterState);
        Assert.True(process.nextButton.activeSelf);
        Assert.Equal(1, StudyCount("4"));

        // More than six characters: pages of five with arrows.
        List<Character> day = ((DayContent)GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY)).TodayTask;
        // Eight characters: the day's four plus clones with ids "copy1" to "copy4", so paging can
        // be checked.
        List<Character> eight = day.Concat(day.Select(c => { Character copy = (Character)c.Clone(); copy.Id = "copy" + c.Id; return copy; })).ToList();
        process.steps[0].InitData(eight);
        StandIn.Frame();
        Transform grid = ((CharacterCardStudyWindowContral)process.steps[0]).grid.transform;
        // Page 1 holds five character buttons, the four originals and the clone of 一, then an
        // arrow button whose empty label means it has no character button component.
        Assert.Equal(new[] { "一", "二", "三", "十", "一", "" }, grid.GetComponentsInChildren<UIButton>().Select(b => b.GetComponent<CharacterStudyButtonContral>() == null ? "" : b.GetComponent<CharacterStudyButtonContral>().label.text));
        // The last button on page 1 is the forward arrow.
        grid.GetComponentsInChildren<UIButton>().Last().gameObject.SendMessage("OnClick");
        StandIn.Frame();
        // Page 2 starts with a back arrow, then the three remaining clones; the card moves to
        // copy2, the first of them.
        Assert.Equal(new[] { "", "二", "三", "十" }, grid.GetComponentsInChildren<UIButton>().Select(b => b.GetComponent<CharacterStudyButtonContral>() == null ? "" : b.GetComponent<CharacterStudyButtonContral>().label.text));
        Boot.Until(() => card.Character.Id == "copy2", "the first character of page 2");
        Boot.NoErrors();
    }

    [Fact]
    public void AssociateStepPlaysThePictureSequenceAndSwitchesToPhrases()
    {
        ProcessContralBase process = Study(StudyButtonContral.StudyType.Associate);
        CharacterAssociateWindowContral window = Boot.Find<CharacterAssociateWindowContral>();
        // The associate voice starts on its own once the step opens.
        Boot.Until(() => window.associateAnimPlay.audio.isPlaying, "the associate voice");
        Assert.Equal("一", window.characterCard.ziLabel.text);
        Assert.Equal("associate_1", window.associateAnimPlay.audio.clip.name);
        Assert.True(process.nextButton.activeSelf);
        // The phrase button toggles: the first click shows the two phrases and the sentence and
        // stops the associate voice.
        window.transform.Find("PhraseShowButton").gameObject.SendMessage("OnClick");
        Boot.Until(() => window.sentenceButton.sentenceLabel.gameObject.activeSelf, "the phrases and the sentence");
        Assert.Equal(2, window.phraseGrid.grid.GetComponentsInChildren<PhraseButton>().Length);
        Assert.False(window.associateAnimPlay.audio.isPlaying);
        // The second click removes the phrases and starts the picture sequence over.
        window.transform.Find("PhraseShowButton").gameObject.SendMessage("OnClick");
        Assert.Equal(0, window.phraseGrid.grid.GetComponentsInChildren<PhraseButton>().Length);
        Boot.Until(() => window.associateAnimPlay.audio.isPlaying, "the associate sequence again");
        Boot.NoErrors();

        // A day without characters: the step shows no buttons.
        process.steps[0].InitData(new List<Character>());
        Assert.Empty(process.steps[0].GetComponentsInChildren<CharacterStudyButtonContral>());
        Boot.NoErrors();
    }

    [Fact]
    public void SituationStepReadsTheSentenceAndAKeyWordOpensTheZoomWindow()
    {
        Study(StudyButtonContral.StudyType.Situation);
        CharacterSituationWindowContral window = Boot.Find<CharacterSituationWindowContral>();
        Boot.Until(() => window.situation != null, "the situation");
        textAnim text = window.situation.GetComponentInChildren<textAnim>();
        Assert.Equal("situation_1", text.audio.clip.name);
        keyTextAnim key = text.keyLabels[0];
        // After the sentence, the key word plays its own sound and has a scale tween on it.
        Boot.Until(() => key.audio.isPlaying, "the key word");
        Assert.NotNull(key.GetComponent<TweenScale>());
        Boot.Until(() => window.playButton.activeSelf, "the replay button");
        // Once the replay button shows, clicking the key word opens the zoom window with that
        // word's text.
        key.gameObject.SendMessage("OnClick");
        SituationShowWindow zoom = window.GetComponentInChildren<SituationShowWindow>();
        Assert.Equal("key_1", zoom.label.text);
        // While the zoom window is open, every audio source in the situation is muted.
        Assert.All(window.situation.GetComponentsInChildren<AudioSource>(), a => Assert.True(a.mute));
        Boot.NoErrors();
    }

    [Fact]
    public void ReadStepReadsTheChosenCharacterAndStopsTheOthers()
    {
        ProcessContralBase process = Study(StudyButtonContral.StudyType.Card);
        process.nextButton.SendMessage("OnClick");
        Boot.Until(() => process.steps[1].IsInit, "the read step");
        CharacterReadButtonContral[] buttons = process.steps[1].GetComponentsInChildren<CharacterReadButtonContral>();
        Assert.Equal(new[] { "一", "二", "三", "十" }, buttons.Select(b => b.ziLabel.text));
        // Choosing a second character stops the first one's voice and moves the check mark to the
        // second.
        buttons[0].gameObject.SendMessage("OnClick");
        buttons[2].gameObject.SendMessage("OnClick");
        Assert.True(buttons[2].audio.isPlaying);
        Assert.Equal("voice_3", buttons[2].audio.clip.name);
        Assert.False(buttons[0].audio.isPlaying);
        Assert.False(buttons[0].checkObj.activeSelf);
        Assert.True(buttons[2].checkObj.activeSelf);
        Boot.NoErrors();
    }

    static SentenceGameWindowContral Game(ProcessContralBase process)
    {
        SentenceGameWindowContral game = process.GetComponentInChildren<SentenceGameWindowContral>();
        // IsInit turns true when the first question is shown.
        Boot.Until(() => game.IsInit, "the first question");
        return game;
    }

    static CharacterAnswerBase[] Answers(SentenceGameWindowContral game)
    {
        return game.answersBase.grid.GetComponentsInChildren<CharacterAnswerBase>();
    }

    static void AnswerRight(SentenceGameWindowContral game)
    {
        int index = game.nowIndex;
        Answers(game).First(a => a.Character.Id == game.nowQuestion.Character.Id).gameObject.SendMessage("OnClick");
        // The last right answer opens the score window instead of moving to another question, so
        // either change ends the wait.
        Boot.Until(() => game.nowIndex != index || game.processContralBase.scoresContral.scoreWindow.activeSelf, "the next question");
    }

    /// <summary>From the card step: Next to the read step, Next to the sentence game, answered right up to the score window.</summary>
    internal static void PlayToScores(ProcessContralBase process)
    {
        process.nextButton.SendMessage("OnClick");
        // The second Next is sent only after the Next button shows again in the read step.
        Boot.Until(() => process.nextButton.activeSelf, "the read step");
        process.nextButton.SendMessage("OnClick");
        SentenceGameWindowContral game = Game(process);
        while (!process.scoresContral.scoreWindow.activeSelf)
        {
            AnswerRight(game);
        }
    }

    [Fact]
    public void SentenceGameBlanksASectionCountsAnswersAndEndsWithStars()
    {
        ProcessContralBase process = Study(StudyButtonContral.StudyType.Game);
        SentenceGameWindowContral game = Game(process);
        CharacterQuestionBase question = game.nowQuestion;
        // Four questions, one per character of the day, counted from 1.
        Assert.Equal("1/4", question.stepLabel.text);
        UILabel[] sections = { question.sentenceSect1Label, question.sentenceSect2Label, question.sentenceSect3Label, question.sentenceSect4Label };
        // sectNum counts from 1 and picks the sentence section left blank for the answer.
        Assert.Equal("", sections[question.sectNum - 1].text);
        Assert.Equal(4, Answers(game).Length);
        string id = question.Character.Id;
        CharacterAnswerBase wrong = Answers(game).First(a => a.Character.Id != id);
        wrong.gameObject.SendMessage("OnClick");
        Assert.Equal(Color.red, wrong.label.color);
        // A wrong answer turns red and counts as answered but not as right.
        Assert.Equal(1, Collected(id).AnswerCount);
        Assert.Equal(0, Collected(id).RightCount);
        Answers(game).First(a => a.Character.Id == id).gameObject.SendMessage("OnClick");
        StandIn.Frame();
        Assert.Equal("1/4", question.stepLabel.text);
        // The right answer does not advance at once: the label stays "1/4" while a reward
        // animation runs, and AnimFinish is called when it finishes.
        Assert.Contains(((GameAnimContralImp)game.animContralBase).animList, a => a.callWhenFinish == "AnimFinish");
        Boot.Until(() => game.nowIndex == 1, "the reward and the next question");
        // After one wrong and one right answer, the character has two answers and one right.
        Assert.Equal(2, Collected(id).AnswerCount);
        Assert.Equal(1, Collected(id).RightCount);
        Assert.Equal("2/4", question.stepLabel.text);
        while (!process.scoresContral.scoreWindow.activeSelf)
        {
            AnswerRight(game);
        }
        // One wrong answer among the five given still earns all three stars and a score of 80.
        Assert.Equal(new[] { true, true, true }, process.scoresContral.stars.Select(s => s.activeSelf));
        Assert.Equal("80", process.scoresContral.scoreLabel.text);
        Boot.NoErrors();
    }

    [Fact]
    public void AnswersShownAgainTakeThePlacesOfTheOldOnes()
    {
        SentenceGameWindowContral game = Game(Study(StudyButtonContral.StudyType.Game));
        // Positions are compared as strings, so the answers of the next question must land on
        // exactly the same places.
        string[] places = Answers(game).Select(a => a.transform.localPosition.ToString()).ToArray();
        game.Next();
        StandIn.Frame();
        Assert.Equal(places, Answers(game).Select(a => a.transform.localPosition.ToString()));
        Boot.NoErrors();
    }

    [Fact]
    public void WholeSceneGoesThroughItsStepsAndReturnsWithTheDayStudied()
    {
        ProcessContralBase process = Study(StudyButtonContral.StudyType.Card);
        Boot.Until(() => Boot.Find<CharacterCardWindowContral>().Character != null, "the first character");
        // The previous button is hidden on the first step.
        Assert.False(process.preButton.activeSelf);
        process.nextButton.SendMessage("OnClick");
        Assert.True(process.steps[1].gameObject.activeSelf);
        process.preButton.SendMessage("OnClick");
        Assert.True(process.steps[0].gameObject.activeSelf);
        Assert.False(process.steps[1].gameObject.activeSelf);
        // Going back shows the card step with its character still in place, not reloaded.
        Assert.Equal("一", Boot.Find<CharacterCardWindowContral>().characterCard.ziLabel.text);   // the card step as it was
        PlayToScores(process);
        // Every question was answered right the first time, so each character has exactly one
        // right answer.
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "1", "2", "3", "4" }.Select(id => Collected(id).RightCount));
        process.scoresContral.scoreWindow.transform.Find("FinishButton").gameObject.SendMessage("OnClick");
        Boot.Until(() => StandIn.LoadedScene == GlobalStaticParameter.SCENE_MAIN, "the main scene");
        // Finishing records the day as studied before the main scene loads.
        Assert.Equal(1, GlobalParameterDict.getValue("CharacterStudied"));
        StudentInfoManager info = Boot.Manager<StudentInfoManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
        // The student's task moves on to day 2 once the day is marked finished.
        Boot.Until(() => info.StudyTask.DayId == "2", "the day marked finished");
        Boot.NoErrors();
    }

    [Fact]
    public void LoadAndDownloadTestFetchesACharacterAndLoadsItsVoice()
    {
        Boot.App();
        GameObject go = new GameObject("LoadTest");
        // The object stays inactive while its fields are wired, so Unity runs none of its start-up
        // methods before its references are set.
        go.SetActive(false);
        loadAndDownloadTest test = go.AddComponent<loadAndDownloadTest>();
        test.dataRequest = GamePrefabs.Request(go, false);
        test.downloadBase = GamePrefabs.Child<DownLoadBase>(go, "Download");
        test.loadBase = GamePrefabs.Child<DownLoadBase>(go, "Load");
        test.ziLabel = GamePrefabs.Label(go, "Zi");
        test.spellLabel = GamePrefabs.Label(go, "Spell");
        test.playSound = go.AddComponent<UIPlaySound>();
        test.cid = "5";
        go.SetActive(true);
        test.LoadCharacter();
        Boot.Until(() => test.playSound.audioClip != null, "the voice");
        Assert.Equal("人", test.ziLabel.text);
        Assert.Equal("rén", test.spellLabel.text);
        Assert.Equal("voice_5", test.playSound.audioClip.name);
        // Loading the voice also records it in the database manager as a downloaded character
        // file.
        Assert.True(Boot.Manager<DBManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER)
            .checkIsDownload(SZUtil.getCharacterVoiceUrl(test.character), DownLoadBase.DownloadType.character, 1));
        Boot.NoErrors();
    }
}
