// Log in, register, auto-login, switch and log out, profile, password, settings, feedback.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Boot;

/// <summary>
/// Drives the account screens of the booted app through their UI objects and checks the session,
/// the local Loginlog table and the in-process server after each step. Boot.App gives each test a
/// new data folder, while the server, kept statically by Boot, still holds accounts registered
/// earlier. Boot.Fresh on StandIn.DataFolder instead restarts on the same folder, where the last
/// student is logged in again by itself. Register and UserCenter are the shared setups.
/// Asynchronous steps are awaited with Boot.Until, which runs frames until its condition holds or
/// fails the test with the logged errors.
/// </summary>
public class AccountTests
{
    /// <summary>
    /// Asks the student info manager to show the login window and returns its controller, so the
    /// tests can reach the form through child paths.
    /// </summary>
    static LoginWindowContral OpenLogin()
    {
        return Info.ShowLoginWindow().GetComponent<LoginWindowContral>();
    }

    /// <summary>Registers a new account through the login window; returns it logged in, window closed.</summary>
    internal static Student Register()
    {
        LoginWindowContral login = OpenLogin();
        Click(login.gameObject, "Window/Form/RegisterButton");
        // Registration starts with no typed data and counts as done once the session reports a
        // login. Only then is the result panel's OkButton pressed, and ten frames pass before the
        // student is read.
        Boot.Until(() => Info.IsLoginWithOutLogin, "the registration");
        Click(login.gameObject, "Window/RegisterBack/OkButton");
        StandIn.Frames(10);
        return Info.Student;
    }

    /// <summary>
    /// Reads every row of the local Loginlog table through the DB manager kept in the global
    /// parameters; the tests check it is empty after a refused login and after a logout.
    /// </summary>
    static List<Loginlog> LoginLogs()
    {
        return Boot.Manager<SimpleSQL.SimpleSQLManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER)
            .Query<Loginlog>("select * from Loginlog");
    }

    /// <summary>A registered student in the main scene with the personal centre open.</summary>
    static GameObject UserCenter(out Student student)
    {
        Boot.App();
        student = Register();
        return OpenUserCenter();
    }

    /// <summary>
    /// Loading the main scene is what puts UserButton under the main camera. Two frames let the
    /// scene build, and ten frames after the click let the window's clone appear before its Window
    /// child is looked up.
    /// </summary>
    static GameObject OpenUserCenter()
    {
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(2);
        Boot.Camera.transform.Find("UserButton").gameObject.SendMessage("OnClick");
        StandIn.Frames(10);
        return Boot.Camera.transform.Find("UserCenterWindow(Clone)/Window").gameObject;
    }

    [Fact]
    public void RegisterCreatesALoggedInAccountAndShowsIt()
    {
        Boot.App();
        LoginWindowContral login = OpenLogin();
        Click(login.gameObject, "Window/Form/RegisterButton");
        Boot.Until(() => Info.IsLoginWithOutLogin, "the registration");
        string sid = Info.Student.Sid;
        // Right after registration the form is swapped for the result panel, which shows the new
        // sid and the initial password from GlobalStaticParameter, together with its hint.
        Assert.True(login.registerBackObj.activeSelf);
        Assert.False(login.formObj.activeSelf);
        Assert.Equal(sid, login.sidLabel.text);
        Assert.Equal(GlobalStaticParameter.GLOBAL_INIT_PASSWORD, login.passwordLabel.text);
        Assert.True(login.registerBackObj.transform.Find("PasswordHint/Hint").gameObject.activeSelf);
        // The same sid is found on the server and in the first Loginlog row.
        Assert.Equal(sid, Boot.Server.GetStudent(sid).Sid);
        Assert.Equal(sid, LoginLogs()[0].Sid);
        Boot.NoErrors();
    }

    [Fact]
    public void LoginChecksTheFormThenThePasswordThenFillsTheSession()
    {
        Boot.App();
        Student student = Register();
        // A second Boot.App starts on a new, empty data folder, so nobody is logged in and the
        // account exists only on the server.
        Boot.App();
        LoginWindowContral login = OpenLogin();
        Type(login.gameObject, "Window/Form/Sid", student.Sid);
        // An empty password is stopped by the form itself: the required-field tip appears under
        // Password and no request is started.
        Type(login.gameObject, "Window/Form/Password", "");
        Click(login.gameObject, "Window/Form/LoginButton");
        Assert.Equal("该项为必填项", Text(login.gameObject, "Window/Form/Password/Tips"));
        Assert.False(login.dataRequestAPIImp.isRequesting);

        // A wrong password does reach the server. The refusal shows in errorTipLabel, and neither
        // a session nor a Loginlog row is created.
        Type(login.gameObject, "Window/Form/Password", "wrong1");
        Click(login.gameObject, "Window/Form/LoginButton");
        Boot.Until(() => login.errorTipLabel.text != "", "the error");
        Assert.Equal("用户名或密码错误", login.errorTipLabel.text);
        Assert.False(Info.IsLoginWithOutLogin);
        Assert.Empty(LoginLogs());

        Type(login.gameObject, "Window/Form/Password", student.Password);
        Click(login.gameObject, "Window/Form/LoginButton");
        Boot.Until(() => Info.IsLoginWithOutLogin, "the login");
        // A successful login fills the session from the server: study day 1, the default study
        // number 4, and "1" in learningList.
        Assert.Equal(student.Sid, Info.Student.Sid);
        Assert.Equal("1", Info.StudyTask.DayId);
        Assert.Equal("4", Info.StudentConfig.StudyNum);
        Assert.Contains("1", Info.learningList);
        // The API address kept in the global parameters is the one Boot set through
        // GAME_LOGINSERVERIP, so later requests go to the same in-process server.
        Assert.Equal("127.0.0.1:" + Boot.Server.Port, GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_APIURL));
        Loginlog log = LoginLogs()[0];
        Assert.Equal(student.Sid, log.Sid);
        // The log keeps the password DES-encrypted with the global key and IV, and decrypting it
        // must give the typed password back.
        Assert.NotEqual(student.Password, log.Password);
        Assert.Equal(student.Password, Util.decryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, log.Password));
        StandIn.Frames(20);
        // A successful login closes the window: twenty frames later its controller compares equal
        // to null.
        Assert.True(login == null);
        Boot.NoErrors();
    }

    [Fact]
    public void NextStartLogsInSilentlyAndPrefillsTheWindow()
    {
        Boot.App();
        Student student = Register();
        // Restarting on the kept folder logs the student in with no window. A login window opened
        // afterwards comes filled with both the sid and the password.
        Boot.Fresh(StandIn.DataFolder);
        Boot.Until(() => Info.IsLoginWithOutLogin, "the auto-login");
        Assert.Equal(student.Sid, Info.Student.Sid);
        LoginWindowContral login = OpenLogin();
        Assert.Equal(student.Sid, login.sid.value);
        Assert.Equal(student.Password, login.password.value);
        Boot.NoErrors();
    }

    [Fact]
    public void LogoutAsksWithTheSidAndSwitchClosesTheCaller()
    {
        Student student;
        GameObject center = UserCenter(out student);
        Click(center, "Account/LogoutButton");
        StandIn.Frames(2);
        ConfirmWindow confirm = Boot.Camera.GetComponentInChildren<ConfirmWindow>();
        // The confirmation names the sid being logged out. Confirming clears the Loginlog table,
        // destroys the personal centre and opens a login window that keeps only the sid.
        Assert.Contains(student.Sid, confirm.messageLabel.text);
        Click(confirm.gameObject, "Window/ConfirmButton");
        StandIn.Frames(20);
        Assert.Empty(LoginLogs());
        Assert.True(center == null);
        LoginWindowContral login = Boot.Camera.GetComponentInChildren<LoginWindowContral>();
        Assert.Equal(student.Sid, login.sid.value);
        Assert.Equal("", login.password.value);

        // Logging in from that window works as a normal login. The switch button then opens a
        // fresh login window for the same account.
        Type(login.gameObject, "Window/Form/Password", student.Password);
        Click(login.gameObject, "Window/Form/LoginButton");
        Boot.Until(() => Info.IsLoginWithOutLogin, "the login");
        StandIn.Frames(20);
        Boot.Camera.transform.Find("UserButton").gameObject.SendMessage("OnClick");
        StandIn.Frames(10);
        center = Boot.Camera.transform.Find("UserCenterWindow(Clone)/Window").gameObject;
        Click(center, "Account/SwitchButton");
        login = Boot.Camera.GetComponentInChildren<LoginWindowContral>();
        Type(login.gameObject, "Window/Form/Sid", student.Sid);
        Type(login.gameObject, "Window/Form/Password", student.Password);
        Click(login.gameObject, "Window/Form/LoginButton");
        // The wait passes once the centre that asked for the switch has been destroyed after the
        // new login.
        Boot.Until(() => center == null, "the personal centre to close after the new login");
        Assert.True(Info.IsLoginWithOutLogin);
        Boot.NoErrors();
    }

    [Fact]
    public void LogoutDropsTheStudentsLearnedBooksAndTasks()
    {
        Boot.App();
        Register();
        // Sets day 1 as the current day and runs UpdateStudyTaskImp directly until the task moves
        // to day 2, as finishing that day would.
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY, new DayContent { DayId = "1" });
        UpdateStudyTaskImp update = new GameObject("FinishDay").AddComponent<UpdateStudyTaskImp>();
        // The component is created by hand, so its request object must be wired in before
        // UpdateTask is called.
        update.dataRequestBase = GamePrefabs.Request(update.gameObject, false);
        update.UpdateTask();
        Boot.Until(() => Info.StudyTask.DayId == "2", "the finished day");
        // After the restart, the login brings back four learned entries from the one finished day,
        // a non-empty task list and a junior task for book 2.
        Boot.Fresh(StandIn.DataFolder);
        Boot.Until(() => Info.IsLoginWithOutLogin && Info.DayStarsInited(), "the login");
        Assert.Equal(4, Info.allLearnedList.Count);
        Assert.NotEmpty(Info.taskList);
        Assert.NotNull(Info.GetJuniorTaskByBookId("2"));
        GameObject center = OpenUserCenter();
        Click(center, "Account/LogoutButton");
        StandIn.Frames(2);
        Click(Boot.Camera.GetComponentInChildren<ConfirmWindow>().gameObject, "Window/ConfirmButton");
        StandIn.Frames(20);
        // Logout must empty all three, not only the session.
        Assert.Empty(Info.allLearnedList);
        Assert.Empty(Info.taskList);
        Assert.Null(Info.GetJuniorTaskByBookId("2"));
        Boot.NoErrors();
    }

    [Fact]
    public void DayStarsAskedBeforeALoginComeAfterIt()
    {
        Boot.App();
        // Right after boot, before anyone logs in, the day stars are still null and the login
        // window is shown. The stars must still arrive after the registration's login.
        Assert.Null(Info.DayStars);
        Assert.NotNull(Boot.Camera.GetComponentInChildren<LoginWindowContral>());
        Register();
        Boot.Until(() => Info.DayStarsInited(), "the day stars");
        Boot.NoErrors();
    }

    [Fact]
    public void ProfileShowsTheStudentAndStoresAChange()
    {
        Student student;
        GameObject center = UserCenter(out student);
        baseInfoContentContral form = center.GetComponentInChildren<baseInfoContentContral>();
        // Submitting an unchanged profile only shows the saved message; isRequesting stays false
        // because nothing is sent.
        Click(center, "BaseInfo/SubmitButton");
        Assert.Contains("保存成功", Boot.Labels(Boot.Manager<MessageCenter>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).gameObject));
        Assert.False(form.dataRequestBase.isRequesting);

        Type(center, "BaseInfo/Name", "小明");
        // Sex is picked by clicking the F child. After the save the server holds both values, the
        // input shows the new name and the form reports no pending change.
        center.transform.Find("BaseInfo/Sex/F").gameObject.SendMessage("OnClick");
        Click(center, "BaseInfo/SubmitButton");
        Boot.Until(() => Info.Student.Name == "小明", "the saved profile");
        Assert.Equal("小明", Boot.Server.GetStudent(student.Sid).Name);
        Assert.Equal("F", Boot.Server.GetStudent(student.Sid).Sex);
        Assert.Equal("小明", center.transform.Find("BaseInfo/Name").GetComponent<UIInput>().value);
        Assert.False(form.form.Changed());
        Boot.NoErrors();
    }

    [Fact]
    public void PasswordChangeChecksEachFieldAndOnlyTheNewPasswordLogsIn()
    {
        Student student;
        GameObject center = UserCenter(out student);
        // Each row of five gives the old password, the new one, the repeat, the expected tip and
        // the field whose Tips label shows it. The three rows are a wrong old password, a new one
        // shorter than six characters, and a repeat that differs in its last letter.
        string[] cases = { "wrong", "abcdefg", "abcdefg", "密码错误", "OldPassword",
                           student.Password, "abc", "abc", "密码至少要6位", "NewPassword",
                           student.Password, "abcdefg", "abcdefh", "两次密码输入不同", "RepeatPassword" };
        // The loop steps by five, so each pass reads one row. No row is valid, so the server must
        // still hold the registered password.
        for (int i = 0; i < cases.Length; i += 5)
        {
            Type(center, "Password/OldPassword", cases[i]);
            Type(center, "Password/NewPassword", cases[i + 1]);
            Type(center, "Password/RepeatPassword", cases[i + 2]);
            Click(center, "Password/SubmitButton");
            Assert.Equal(cases[i + 3], Text(center, "Password/" + cases[i + 4] + "/Tips"));
        }
        Assert.Equal(student.Password, Boot.Server.GetStudent(student.Sid).Password);

        Type(center, "Password/OldPassword", student.Password);
        Type(center, "Password/NewPassword", "abcdefg");
        Type(center, "Password/RepeatPassword", "abcdefg");
        // A valid change updates the session, the server and the password kept in the last login
        // log.
        Click(center, "Password/SubmitButton");
        Boot.Until(() => Info.Student.Password == "abcdefg", "the new password");
        Assert.Equal("abcdefg", Boot.Server.GetStudent(student.Sid).Password);
        Assert.Equal("abcdefg", Boot.Manager<DBManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetLastLoginLog().Password);

        // The sid field is not typed here, so the window's own value is used; the old password
        // must be refused and only the new one accepted.
        LoginWindowContral login = OpenLogin();
        Type(login.gameObject, "Window/Form/Password", student.Password);
        Click(login.gameObject, "Window/Form/LoginButton");
        Boot.Until(() => login.errorTipLabel.text != "", "the refusal of the old password");
        Type(login.gameObject, "Window/Form/Password", "abcdefg");
        Click(login.gameObject, "Window/Form/LoginButton");
        Boot.Until(() => Info.IsLoginWithOutLogin, "the login with the new password");
    }

    [Fact]
    public void StudySettingsAreSavedIntoTheSession()
    {
        Student student;
        GameObject center = UserCenter(out student);
        // The centre opens with the default study number 4. StudyNum 6 and the HasTips child 0 are
        // submitted, while StudyTime, never touched, is expected to stay 30.
        Assert.Equal("4", center.transform.Find("StudyConfig/StudyNum").GetComponent<UIInput>().value);
        Type(center, "StudyConfig/StudyNum", "6");
        center.transform.Find("StudyConfig/HasTips/0").gameObject.SendMessage("OnClick");
        Click(center, "StudyConfig/SubmitButton");
        Boot.Until(() => Info.StudentConfig.StudyNum == "6", "the saved settings");
        Assert.Equal("0", Info.StudentConfig.HasTips);
        Assert.Equal("30", Info.StudentConfig.StudyTime);
        Boot.NoErrors();
    }

    [Fact]
    public void FeedbackIsStoredAndAnswered()
    {
        Student student;
        GameObject center = UserCenter(out student);
        // An empty feedback is stopped by the form with the required-field tip. A filled one is
        // sent, answered by a MessageCenter message and stored on the server under the student's
        // sid.
        Click(center, "FeedBack/SubmitButton");
        Assert.Equal("该项为必填项", Text(center, "FeedBack/Content/Tips"));
        Type(center, "FeedBack/Content", "字太少了");
        Click(center, "FeedBack/SubmitButton");
        MessageCenter messages = Boot.Manager<MessageCenter>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE);
        Boot.Until(() => Boot.Labels(messages.gameObject).Contains("提交成功，感谢您的反馈"), "the answer");
        Assert.Contains(Boot.Server.Feedbacks, f => f.Sid == student.Sid && f.Content == "字太少了");
        Boot.NoErrors();
    }

    [Fact]
    public void SidAndVipLabelsFollowTheStudent()
    {
        Student student;
        GameObject center = UserCenter(out student);
        // On a plain account, the centre shows the sid and keeps the VIP description hidden.
        StandIn.Frames(2);
        Assert.Equal(student.Sid, Text(center, "Sid/Label"));
        Assert.False(center.transform.Find("VIP/Des").gameObject.activeSelf);

        // MakeVip grants 30 days on the server, and the session sees it after a restart on the
        // same folder. The description then runs from today to 30 days on, both dates in
        // yyyy-MM-dd.
        Boot.Server.MakeVip(student.Sid, 30);
        Boot.Fresh(StandIn.DataFolder);
        Boot.Until(() => Info.IsVIPWithOutLog, "the VIP login");
        center = OpenUserCenter();
        Assert.True(center.transform.Find("VIP/Des").gameObject.activeSelf);
        Assert.Equal("VIP期限：" + System.DateTime.Now.ToString("yyyy-MM-dd") + "~" + System.DateTime.Now.AddDays(30).ToString("yyyy-MM-dd"),
            Text(center, "VIP/Des/Time"));
        Boot.NoErrors();
    }
}
