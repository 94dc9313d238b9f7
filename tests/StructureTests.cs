// The structure step (stroke-order narration, stroke controls), the write pad and the single writing window.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;
using static Boot;

public class StructureTests
{
    static List<WriteData> Saved()
    {
        return Boot.Manager<SimpleSQL.SimpleSQLManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER)
            .Query<WriteData>("select * from WriteData");
    }

    /// <summary>
    /// Deserialises a saved row's Data bytes back into the stroke array. As the assertions below
    /// read it, the first index is the stroke counted from 1, the second is the point within that
    /// stroke counted from 0, and unused slots are null.
    /// </summary>
    static Vector2Serializable[,] Strokes(WriteData row)
    {
        return (Vector2Serializable[,])new BinaryFormatter().Deserialize(new MemoryStream(row.Data));
    }

    /// <summary>
    /// Each stroke shown on the write pad is a root object named "Vector DrawnLine", so this count
    /// is the number of strokes on screen, whether drawn by hand or replayed.
    /// </summary>
    static int Lines()
    {
        return StandIn.Roots().FindAll(root => root.name == "Vector DrawnLine").Count;
    }

    /// <summary>
    /// Returns one fill amount per stroke sprite of the panel's stroke sequence, in stroke order. 1
    /// is a fully drawn stroke and 0 a hidden one, so { 1, 0 } for 十 means only its first stroke
    /// shows.
    /// </summary>
    static List<float> Fills(GameObject panel)
    {
        return panel.GetComponentInChildren<WriteSequenceWithStructrue>().spriteList.ConvertAll(sprite => sprite.fillAmount);
    }

    /// <summary>The names of the sounds the object plays in the next frames, in order.</summary>
    static List<string> Heard(GameObject go, int frames)
    {
        List<string> heard = new List<string>();
        AudioClip last = null;
        for (int i = 0; i < frames; i++)
        {
            StandIn.Frame();
            AudioSource audio = go.GetComponent<AudioSource>();
            // A name is recorded when the source starts playing or switches to another clip, so a
            // clip that plays over several frames is counted once.
            if (audio.isPlaying && audio.clip != last)
            {
                heard.Add(audio.clip.name);
            }
            // Clearing last while the source is silent lets the same clip count again if it is
            // replayed after a pause.
            last = audio.isPlaying ? audio.clip : null;
        }
        return heard;
    }

    /// <summary>A registered student (with a chosen book whose characters are loaded, as the book selection and
    /// the junior dictionary leave it, or none) starts the structure study of day 1 as its day content button does;
    /// returns the structure window once it shows the first character.</summary>
    static CharacterStructureWindowContral Study(bool withBook)
    {
        Boot.App();
        GameObject login = Info.ShowLoginWindow();
        // Registering sets IsLoginWithOutLogin once it completes; only then does OK on the
        // register result close the login window.
        login.transform.Find("Window/Form/RegisterButton").gameObject.SendMessage("OnClick");
        Boot.Until(() => Info.IsLoginWithOutLogin, "the registration");
        login.transform.Find("Window/RegisterBack/OkButton").gameObject.SendMessage("OnClick");
        if (withBook)
        {
            // Sets the junior book id and loads its character list, so the structure window has
            // book data, such as the "会读、会写" requirement, that the bookless case lacks.
            Info.StudentConfig.JuniorBid = "1";
            Info.remoteDataManager.QueryDictCharacterListByIds("1", Info.gameObject, "None");
        }
        GameObject go = new GameObject("WriteButton");
        StudyButtonContral button = go.AddComponent<StudyButtonContral>();
        button.dataRequestBase = GamePrefabs.Request(go, false);
        button.studyType = StudyButtonContral.StudyType.Structure;
        button.StartStudyCharacterByDayId("1");
        // The window can exist before its first character is set, so both conditions are awaited
        // before it is returned.
        Boot.Until(() => Boot.Find<CharacterStructureWindowContral>() != null && Boot.Find<CharacterStructureWindowContral>().Character != null, "the first character");
        return Boot.Find<CharacterStructureWindowContral>();
    }

    /// <summary>The structure window with the narration of 一 played out.</summary>
    static CharacterStructureWindowContral Window()
    {
        CharacterStructureWindowContral window = Study(false);
        // Six hundred frames is the same span Heard listens over in the first test, enough for the
        // whole narration of 一 to finish.
        StandIn.Frames(600);
        return window;
    }

    [Fact]
    public void StructureStepShowsNarratesAndCountsTheCharacter()
    {
        CharacterStructureWindowContral window = Study(true);
        ProcessContralBase process = Boot.Find<ProcessContralBase>();
        // Day 1 holds four characters in this order; the fourth button is the one later tests
        // click to reach 十.
        Assert.Equal(new[] { "一", "二", "三", "十" },
            process.steps[0].GetComponentsInChildren<CharacterStudyButtonContral>().Select(b => b.label.text));
        Assert.Equal(new[] { "独体结构", "一 部(横)", "1", "会读、会写" },
            new[] { window.structLabel.text, window.bushouLabel.text, window.bihuaLabel.text, window.requireLabel.text });
        // The narration reads the voice, then the structure, radical, stroke count and stroke
        // order, and ends with the sound of the single stroke.
        Assert.Equal(new[] { "voice_1", "这个字是", "独体结构", "部首是", "横", "一共", "1画", "笔顺是", "heng" },
            Heard(window.leftPanel.GetComponentInChildren<WriteSequenceWithStructrue>().gameObject, 600));
        Assert.Equal(new List<float> { 1 }, Fills(window.leftPanel));
        Assert.True(process.nextButton.activeSelf);
        // The fake server's state is private, so it is read by reflection; the write mission of
        // the registered student must list character 1.
        Server.State state = (Server.State)typeof(Server.ApiServer).GetField("state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Boot.Server);
        Assert.Equal(new[] { "1" }, state.Accounts[Info.Student.Sid].Missions["write"]);
        System.Collections.Hashtable collected = (System.Collections.Hashtable)typeof(StudentStatisticsManager)
            .GetField("characterStatisticsTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .GetValue(Boot.Manager<StudentStatisticsManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER));
        // Showing the character in the structure step counts as one study of it.
        Assert.Equal(1, ((CharacterStatistics)collected["1"]).StudyCount);
        Boot.NoErrors();
    }

    [Fact]
    public void StrokeButtonsShowTheNextTheFirstAllAndNone()
    {
        CharacterStructureWindowContral window = Window();
        // Clicks the fourth character button; the window is then expected to switch to 十, whose id
        // is "4".
        Boot.Find<ProcessContralBase>().steps[0].GetComponentsInChildren<CharacterStudyButtonContral>()[3].gameObject.SendMessage("OnClick");
        Boot.Until(() => window.Character.Id == "4", "十");
        StandIn.Frames(30);
        GameObject show = window.leftPanel;
        Click(show, "NextStrokeButton");
        StandIn.Frames(30);
        // Both strokes start hidden after the switch, so one Next shows only the first stroke.
        Assert.Equal(new List<float> { 1, 0 }, Fills(show));
        Click(show, "NextStrokeButton");
        StandIn.Frames(30);
        Assert.Equal(new List<float> { 1, 1 }, Fills(show));
        // First goes back to showing only the first stroke, even after both strokes are shown.
        Click(show, "FirstStrokeButton");
        StandIn.Frames(30);
        Assert.Equal(new List<float> { 1, 0 }, Fills(show));
        Click(show, "ResetButton");
        // Reset hides every stroke at once, with no frames needed in between.
        Assert.Equal(new List<float> { 0, 0 }, Fills(show));
        Click(show, "ToEndButton");
        // ToEnd plays the sound of each stroke in order and leaves every stroke filled.
        Assert.Equal(new[] { "heng", "shu" }, Heard(show.GetComponentInChildren<WriteSequenceWithStructrue>().gameObject, 120));
        Assert.Equal(new List<float> { 1, 1 }, Fills(show));
        Boot.NoErrors();
    }

    [Fact]
    public void WritePadSavesReadsClearsAndRewrites()
    {
        CharacterStructureWindowContral window = Window();
        GameObject pad = window.rightPanel;
        // The pad stays hidden until the write button opens it.
        Assert.False(pad.activeSelf);
        Click(window.leftPanel, "WriteButton");
        StandIn.Frames(2);
        Assert.True(pad.activeSelf);
        Program.Draw(new Vector2(-100, 0), new Vector2(-50, 0), new Vector2(0, 0), new Vector2(100, 0));
        Program.Draw(new Vector2(0, 100), new Vector2(0, 50), new Vector2(0, -100));
        // The third stroke lies away from the first two; only two lines are counted afterwards, so
        // it is not taken as a stroke.
        Program.Draw(new Vector2(300, 300), new Vector2(350, 300));
        Assert.Equal(2, Lines());
        Click(pad, "SaveButton");
        WriteData row = Assert.Single(Saved());
        Assert.Equal(new[] { Info.Student.Sid, "1", "一" }, new[] { row.Sid, row.Cid, row.Text });
        Vector2Serializable[,] strokes = Strokes(row);
        // Stroke 1 had four points, and its last one, index 3, is (100, 0).
        Assert.Equal(100f, strokes[1, 3].X);
        // The third point of stroke 2 is (0, -100).
        Assert.Equal(-100f, strokes[2, 2].Y);
        // No third stroke was saved, matching the two lines on screen.
        Assert.Null(strokes[3, 0]);
        Click(pad, "ClearButton");
        StandIn.Frames(1);
        Assert.Equal(0, Lines());
        Click(pad, "ReadButton");
        StandIn.Frames(2);
        // Read replays the saved strokes one at a time: one line after two frames, both after
        // sixty more.
        Assert.Equal(1, Lines());
        StandIn.Frames(60);
        Assert.Equal(2, Lines());
        Program.Draw(new Vector2(-10, -10), new Vector2(-10, 50));
        Click(pad, "SaveButton");
        // The stroke drawn after reading is saved as stroke 3, so the replayed strokes count as
        // written. Saved still holds a single row, so a second save replaces the first rather than
        // adding another.
        Assert.Equal(-10f, Strokes(Assert.Single(Saved()))[3, 0].X);
        Click(pad, "RewriteButton");
        StandIn.Frames(2);
        // Rewrite keeps the three strokes on screen and replays the three saved ones on top of
        // them, one by one: four lines after two frames, six in the end.
        Assert.Equal(4, Lines());
        StandIn.Frames(60);
        Assert.Equal(6, Lines());
        Click(pad, "CloseButton");
        StandIn.Frames(2);
        // Close removes every line as well as hiding the pad.
        Assert.Equal(0, Lines());
        Assert.False(pad.activeSelf);
        Boot.NoErrors();
    }

    /// <summary>The write pad of the structure window, opened by its write button.</summary>
    static GameObject WritePad()
    {
        CharacterStructureWindowContral window = Window();
        Click(window.leftPanel, "WriteButton");
        StandIn.Frames(2);
        return window.rightPanel;
    }

    [Fact]
    public void WritePadStopsAtItsLastStroke()
    {
        GameObject pad = WritePad();
        for (int i = 0; i < 50; i++)
        {
            // Draws fifty vertical strokes, each shifted four units to the right of the last.
            Program.Draw(new Vector2(-100 + 4 * i, -100), new Vector2(-100 + 4 * i, 0));
        }
        // Only forty-nine appear, so the fiftieth stroke is refused.
        Assert.Equal(49, Lines());
        Click(pad, "SaveButton");
        Assert.Null(Strokes(Assert.Single(Saved()))[49, 2]);
        Boot.NoErrors();
    }

    [Fact]
    public void WritePadTakesATouchAsOneStroke()
    {
        GameObject pad = WritePad();
        Vector2[] points = { new Vector2(-100, 0), new Vector2(0, 0), new Vector2(100, 0) };
        for (int i = 0; i < points.Length; i++)
        {
            // a device raises the touch and the mouse press it simulates
            Input.touches.Clear();
            // The touch begins on the first point and moves on the later ones. The mouse is
            // pressed only on the first frame but held on every frame, as a device simulating the
            // press would report it.
            Input.touches.Add(new Touch { position = points[i], phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved });
            Input.mousePosition = points[i];
            Input.mouseDown[0] = i == 0;
            Input.mouseHeld[0] = true;
            StandIn.Frame();
        }
        // Lifting both the touch and the mouse on one frame ends the stroke.
        Input.touches.Clear();
        Input.mouseHeld[0] = false;
        StandIn.Frame();
        // The touch and its simulated mouse press yield one line, not two.
        Assert.Equal(1, Lines());
        Click(pad, "SaveButton");
        Vector2Serializable[,] strokes = Strokes(Assert.Single(Saved()));
        // Its third point, (100, 0), is stored as point 2 of stroke 1, and there is no stroke 2.
        Assert.Equal(100f, strokes[1, 2].X);
        Assert.Null(strokes[2, 0]);
        Boot.NoErrors();
    }

    [Fact]
    public void WriteSequenceFillsEachStrokeAlongItsLength()
    {
        Boot.App();
        UIAtlas atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
        // The sprite "word" spans the whole character; the next two are its strokes, one wider
        // than tall and one taller than wide.
        atlas.spriteList.Add(new UISpriteData { name = "word", width = 200, height = 200 });
        atlas.spriteList.Add(new UISpriteData { name = "word01", x = 0, y = 200, width = 120, height = 20 });
        atlas.spriteList.Add(new UISpriteData { name = "word02", x = 200, y = 0, width = 20, height = 120 });
        WriteSequence sequence = new GameObject("WriteSequence").AddComponent<WriteSequence>();
        sequence.InitSpriteList(atlas);
        // The wide stroke fills horizontally and the tall one vertically, so each fills along its
        // longer side.
        Assert.Equal(new[] { UIBasicSprite.FillDirection.Horizontal, UIBasicSprite.FillDirection.Vertical },
            sequence.spriteList.Select(sprite => sprite.fillDirection));
        Boot.NoErrors();
    }

    [Fact]
    public void WritePanelReadsTheCharacterThenShowsItsFirstStroke()
    {
        CharacterStructureWindowContral window = Study(false);
        // Without a chosen book the requirement reads only "会读", unlike the "会读、会写" of the book
        // case.
        Assert.Equal("会读", window.requireLabel.text);
        ShowObject structure = new GameObject("StructureContent").AddComponent<ShowObject>();
        structure.showPrefab = GamePrefabs.CharacterStructureWritePanel();
        GameObject panel = structure.Show();
        // The character must be set before PlayAnim, which then reads the character aloud.
        panel.GetComponent<CharacterWindowBase>().Character = window.Character;
        panel.GetComponent<CharacterWindowBase>().PlayAnim();
        // Within forty-five frames the panel plays the character's voice and its stroke sequence
        // plays the first stroke, leaving that stroke filled.
        Assert.Equal(new[] { "voice_1" }, Heard(panel, 45));
        Assert.Equal(new[] { "heng" }, Heard(panel.GetComponentInChildren<WriteSequenceWithStructrue>().gameObject, 45));
        Assert.Equal(new List<float> { 1 }, Fills(panel));
        Boot.NoErrors();
    }
}
