// Poems — the list by type, listen, record, replay, my recordings and the upload of a recording.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Boot;

public class PoemTests : IDisposable
{
    static GameObject Window
    {
        get { return Boot.Camera.transform.Find("PoemListWindow(Clone)/Window").gameObject; }
    }

    /// <summary>
    /// Clearing the variable after every test keeps one test's tone file from reaching the next,
    /// such as the test that expects no microphone at all.
    /// </summary>
    public void Dispose()
    {
        Environment.SetEnvironmentVariable("UNITY_MICROPHONE_WAV", null);
    }

    /// <summary>The microphone stand-in records from a WAV of a one-second tone.</summary>
    static void ToneMicrophone()
    {
        AudioClip tone = new AudioClip();
        float[] samples = new float[tone.samples];
        for (int i = 0; i < samples.Length; i++)
        {
            // The amplitude is a quarter of full scale. A step of 0.25 rad per sample gives a
            // period of about 25 samples (2π/0.25 ≈ 25.1), and sample 0 is sin(0) = 0.
            samples[i] = 0.25f * (float)Math.Sin(i * 0.25);
        }
        tone.SetData(samples, 0);
        string path = Path.Combine(StandIn.DataFolder, "mic.wav");
        AudioSave.Save(path, tone);
        // Recording reads from the file this variable names, and Dispose clears it again.
        Environment.SetEnvironmentVariable("UNITY_MICROPHONE_WAV", path);
    }

    static GameObject Find(string path)
    {
        Transform at = Window.transform.Find(path);
        // A failure here names the missing path, which reads better than a NullReferenceException
        // on the next line.
        Assert.True(at != null, "no " + path);
        return at.gameObject;
    }

    static void Click(string path)
    {
        // Clicks are made by sending the OnClick message straight to the object, without any input
        // events.
        Find(path).SendMessage("OnClick");
    }

    static List<string> Titles()
    {
        List<string> titles = new List<string>();
        foreach (Transform item in Find("PoemList/Grid").transform)
        {
            // A star is appended when the item's RecordTag is active, so a recorded poem reads as
            // "静夜思*". The tests compare against these strings.
            titles.Add(item.Find("Title").GetComponent<UILabel>().text + (item.Find("RecordTag").gameObject.activeSelf ? "*" : ""));
        }
        return titles;
    }

    /// <summary>The main scene's poem button: it asks for a login (a new student, or the one given), then opens the list.</summary>
    static void OpenPoems(Student student)
    {
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(2);
        // With no one logged in, this first click brings up the login window instead of the list;
        // the second click after login opens the list.
        Boot.Camera.transform.Find("PoemButton").SendMessage("OnClick");
        StandIn.Frames(2);
        Transform login = Boot.Camera.transform.Find("LoginWindow(Clone)/Window");
        // A null student means a fresh student is registered; otherwise the given student's Sid
        // and password are typed in, which lets a second start log back in.
        if (student == null)
        {
            login.Find("Form/RegisterButton").SendMessage("OnClick");
            Boot.Until(() => Info.IsLoginWithOutLogin, "the registration");
            login.Find("RegisterBack/OkButton").SendMessage("OnClick");
        }
        else
        {
            login.Find("Form/Sid").GetComponent<UIInput>().value = student.Sid;
            login.Find("Form/Password").GetComponent<UIInput>().value = student.Password;
            login.Find("Form/LoginButton").SendMessage("OnClick");
            Boot.Until(() => Info.IsLoginWithOutLogin, "the login");
        }
        // Ten frames let the login settle before the poem button is clicked again.
        StandIn.Frames(10);
        Boot.Camera.transform.Find("PoemButton").SendMessage("OnClick");
        // Waiting for a non-empty grid, and not just the window, lets callers read Titles()
        // straight away.
        Boot.Until(() => Boot.Camera.transform.Find("PoemListWindow(Clone)") != null && Titles().Count > 0, "the poem list");
    }

    static TextReadContral OpenPoem(string id)
    {
        // Grid items are named by poem id; poem "1" is 静夜思, the first title of type 1.
        Click("PoemList/Grid/" + id);
        Boot.Until(() => Window.GetComponentInChildren<TextReadContral>() != null, "the poem content");
        return Window.GetComponentInChildren<TextReadContral>();
    }

    static ReplayRecord Replay
    {
        get { return Window.GetComponentInChildren<PoemContentContral>().replayRecordButton; }
    }

    /// <summary>Reads poem 1 along with the microphone until the recording is saved.</summary>
    static string Record()
    {
        ToneMicrophone();
        OpenPoem("1");
        Click("PoemContent/ReadButton");
        // The recording indicator must be on straight after the click, before any frame has
        // passed.
        Assert.True(Find("PoemContent/Micphone/Recording").activeSelf);
        // The replay button appears only once the recording is saved, so this wait ends the
        // recording.
        Boot.Until(() => Replay.gameObject.activeSelf, "the replay button");
        return SZUtil.getRecordPath(Info.Student.Sid, "1");
    }

    [Fact]
    public void ListShowsTheTypeTabsAndEachTypesPoemsFromTheLocalTable()
    {
        Boot.App();
        OpenPoems(null);
        // The tabs may appear over several frames, so the test waits for all five.
        Boot.Until(() => Find("TypeGrid").transform.childCount == 5, "the type tabs");
        List<string> tabs = new List<string>();
        foreach (Transform tab in Find("TypeGrid").transform)
        {
            tabs.Add(tab.name);
        }
        // Type 0 comes last; it lists only recorded poems, as
        // MyRecordingsListsOnlyTheRecordedPoems shows.
        Assert.Equal(new[] { "1", "2", "3", "99", "0" }, tabs);
        Assert.True(Find("TypeGrid/1").GetComponent<UIToggle>().value);
        Assert.Equal(new[] { "静夜思", "春晓", "咏鹅" }, Titles());
        Assert.Equal("1/1", Find("PoemList/Page").GetComponent<UILabel>().text);
        // The Poem table holds 7 rows: 3 of type 1 and 2 of type 2, with the other 2 under types 3
        // and 99. MyRecordingsShowSixAPage records all 7.
        Assert.Equal(7, Boot.Manager<SimpleSQL.SimpleSQLManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER)
            .Query<Poem>("select * from Poem").Count);
        Click("TypeGrid/2");
        StandIn.Frames(2);
        Assert.Equal(new[] { "登鹳雀楼", "悯农" }, Titles());
        Boot.NoErrors();
    }

    [Fact]
    public void ListenLoadsTheContentAndTheTextFollowsTheReading()
    {
        Boot.App();
        OpenPoems(null);
        TextReadContral reader = OpenPoem("1");
        PoemContentContral content = Window.GetComponentInChildren<PoemContentContral>();
        // The content prefab is named after the poem id, here PoemContent1.
        Assert.Equal("PoemContent1(Clone)", reader.name);
        Assert.Equal("床", Boot.Labels(content.contentGameObject)[0]);
        Click("PoemContent/PlayButton");
        // Listening plays the reading unmuted, with the scroll starting at the top (0).
        Assert.True(reader.audio.isPlaying);
        Assert.False(reader.audio.mute);
        Assert.Equal(0f, content.scrollBar.value);
        Boot.Until(() => !reader.audio.isPlaying, "the end of the reading");
        // Sixty frames after the end give the text time to scroll to its last row.
        StandIn.Frames(60);
        Assert.True(content.scrollBar.value > 0f, "the text scrolled to the last row");
        Boot.NoErrors();
    }

    [Fact]
    public void ReadingAlongRecordsThePoemsLengthAsAWav()
    {
        Boot.App();
        OpenPoems(null);
        string path = Record();
        byte[] wav = File.ReadAllBytes(path);
        // Recordings go under the student's Sid in a Clips folder and are named by poem id.
        Assert.Equal(Path.Combine(StandIn.DataFolder, "streaming", Info.Student.Sid, "Clips", "1.wav"), path);
        // "RIFF" at offset 0 and 16 at offset 34 (bits per sample in the 44-byte canonical header)
        // mark a 16-bit PCM WAV.
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
        Assert.Equal(16, BitConverter.ToInt16(wav, 34));
        // The 44-byte header plus 11025 samples a second × 2 seconds × 2 bytes (44100) gives 44144
        // bytes. The two seconds are asserted again as the clip length in the replay test.
        Assert.Equal(44 + 2 * 11025 * 2, wav.Length);
        // Sample data starts at byte 44, so byte 46 is the second sample. The tone's first value,
        // sin(0), is 0, so a non-zero second sample shows sound rather than silence.
        Assert.NotEqual(0, BitConverter.ToInt16(wav, 46));
        Boot.NoErrors();
    }

    [Fact]
    public void WithoutAMicrophoneReadingShowsTheErrorAndRecordsNothing()
    {
        Boot.App();
        OpenPoems(null);
        OpenPoem("1");
        Click("PoemContent/ReadButton");
        GameObject messages = Boot.Manager<MessageCenter>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).gameObject;
        // ToneMicrophone is not called here, so the variable is unset and no microphone is
        // available.
        Boot.Until(() => Boot.Labels(messages).Contains("没有麦克风，不能录音了。"), "the error");
        // Sixty frames give any recording time to appear before checking that none was made.
        StandIn.Frames(60);
        Assert.False(File.Exists(SZUtil.getRecordPath(Info.Student.Sid, "1")));
        Assert.False(Replay.gameObject.activeSelf);
    }

    [Fact]
    public void ReplayPlaysTheRecordingWhileTheTextFollows()
    {
        Boot.App();
        OpenPoems(null);
        Record();
        TextReadContral reader = Window.GetComponentInChildren<TextReadContral>();
        Click("PoemContent/ReplayButton");
        Boot.Until(() => Replay.audio.isPlaying, "the replay");
        // The clip is named after the loaded path, which ties it to the saved file.
        Assert.Equal(Util.getRealLoadPath(Replay.path), Replay.audio.clip.name);
        // Two seconds matches the 44100 data bytes checked in
        // ReadingAlongRecordsThePoemsLengthAsAWav.
        Assert.Equal(2f, Replay.audio.clip.length);
        // The reading plays along but muted, so the text follows the replay without a second
        // voice.
        Assert.True(reader.audio.isPlaying);
        Assert.True(reader.audio.mute);
        Boot.NoErrors();
    }

    [Fact]
    public void MyRecordingsListsOnlyTheRecordedPoems()
    {
        Boot.App();
        OpenPoems(null);
        Record();
        Click("PoemContent/BackButton");
        Click("TypeGrid/0");
        StandIn.Frames(2);
        // Tab 0 shows only the recorded poem, with its star.
        Assert.Equal(new[] { "静夜思*" }, Titles());
        Click("TypeGrid/1");
        StandIn.Frames(2);
        // Back on type 1 the full list returns, and the recording is still starred.
        Assert.Equal(new[] { "静夜思*", "春晓", "咏鹅" }, Titles());
        Boot.NoErrors();
    }

    [Fact]
    public void MyRecordingsShowSixAPage()
    {
        Boot.App();
        OpenPoems(null);
        // One tone file serves every recording; each read waits for its replay button before going
        // back.
        ToneMicrophone();
        foreach (string type in new[] { "1", "2", "3", "99" })
        {
            Click("TypeGrid/" + type);
            StandIn.Frames(2);
            // The names are copied first because opening and closing poems may rebuild the grid
            // while it is being walked.
            List<string> ids = new List<string>();
            foreach (Transform item in Find("PoemList/Grid").transform)
            {
                ids.Add(item.name);
            }
            foreach (string id in ids)
            {
                OpenPoem(id);
                Click("PoemContent/ReadButton");
                Boot.Until(() => Replay.gameObject.activeSelf, "the replay button");
                Click("PoemContent/BackButton");
                StandIn.Frames(2);
            }
        }
        Click("TypeGrid/0");
        StandIn.Frames(2);
        // All 7 poems are recorded now; at six a page that is "1/2" with 6 titles, then 1 on the
        // next page.
        Assert.Equal(6, Titles().Count);
        Assert.Equal("1/2", Find("PoemList/Page").GetComponent<UILabel>().text);
        Click("PoemList/NextButton");
        StandIn.Frames(2);
        Assert.Single(Titles());
        Boot.NoErrors();
    }

    [Fact]
    public void TheUploadedRecordingComesBackOnAnotherDevice()
    {
        Boot.App();
        OpenPoems(null);
        byte[] wav = File.ReadAllBytes(Record());
        Student student = Info.Student;
        // The server keeps the upload under /files/records/<Sid>/1.wav.
        string file = "/files/records/" + student.Sid + "/1.wav";
        Boot.Until(() => Boot.Server.Recording(file) != null, "the upload");
        Assert.Equal(wav, Boot.Server.Recording(file));

        // A second start logs in as the same student and stands for another device.
        Boot.App();
        OpenPoems(student);
        // The list shows no stars here, even though the server holds a recording.
        Assert.Equal(new[] { "静夜思", "春晓", "咏鹅" }, Titles());
        OpenPoem("1");
        // Opening the poem brings the recording back: the replay button appears and the local file
        // equals the upload byte for byte.
        Boot.Until(() => Replay.gameObject.activeSelf, "the replay button");
        Assert.Equal(wav, File.ReadAllBytes(SZUtil.getRecordPath(student.Sid, "1")));
        Boot.NoErrors();
    }
}
