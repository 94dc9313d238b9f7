// Host example: the prefab assets that Unity's editor would hold (components and inspector wiring
// the scripts expect), registered under their Resources paths. Tests reuse these builders.
using System.Collections.Generic;
using UnityEngine;

public static partial class GamePrefabs
{
    public const string GlobalPath = "Prefabs/GlobalPrefabs/";

    public static void RegisterAll()
    {
        // Managers that need only their own component go through Single<T>; the rest use builders
        // below that also wire child objects, requests and prefabs into the component's fields.
        Register(GlobalPath + "MoreProductsManager", MoreProductsManager());
        Register(GlobalPath + "MuteAudioSourceManager", Single<MuteAudioSourceManager>("MuteAudioSourceManager"));
        Register(GlobalPath + "ScenesManager", Single<ScenesManager>("ScenesManager"));
        Register(GlobalPath + "DBManager", DBManager());
        Register(GlobalPath + "AssetBundleManager", Single<AssetBundleManager>("AssetBundleManager"));
        Register(GlobalPath + "MessageCenter", MessageCenter());
        Register(GlobalPath + "MissionManager", MissionManager());
        Register(GlobalPath + "StudentStatisticsManager", StudentStatisticsManager());
        Register(GlobalPath + "ExternalInterface", Single<ExternalInterface>("ExternalInterface"));
        // TimeCenter is registered as a bare object from StandIn.NewPrefab, with no component
        // added by this class.
        Register(GlobalPath + "TimeCenter", StandIn.NewPrefab("TimeCenter"));
        Register(GlobalPath + "StudentInfoManager", StudentInfoManager());
        Register(GlobalPath + "LoadingObj", LoadingObj());
        Register(GlobalPath + "AdvertisementManager", AdvertisementManager());
        // From here the paths no longer start with GlobalPath and are written out in full.
        Register("Prefabs/Windows/LoadingScence", LoadingScence());
        // Passing true gives the window a ConfirmButton bound to Confirm; the two parental gates
        // below pass false and add their own controls instead.
        Register("Prefabs/Windows/ConfirmWindow", ConfirmWindow<ConfirmWindow>("ConfirmWindow", true));
        Register("Prefabs/Windows/PressToConfirmWindow", PressToConfirmWindow());
        Register("Prefabs/Games/items/rightMark", RightMark());
        Register("Prefabs/Windows/AnswerToConfirm", AnswerToConfirmWindow());
        // Notice builds a WindowBase holding a message label and a close button; the other
        // VIP-only and not-yet notices further down come from the same builder, each as a separate
        // object.
        Register("Prefabs/Windows/DialogWindow/VIPOnlyWindow", Notice("VIPOnlyWindow", "此功能仅限VIP会员使用"));
        for (int i = 1; i <= 7; i++)
        {
            // the product details that the server replacement names (engine content: a plain object each)
            GameObject content = StandIn.NewPrefab("GoodContent" + i);
            // The content object carries nothing but this one label child named "Text".
            Label(content, "Text", "商品详情");
            StandIn.RegisterBundle("http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + "/files/good_" + i + ".unity3d", content);
        }
        // Poem bundles use the same server-address key pattern as the goods; RegisterStudy then
        // adds the study scene's Resources prefabs.
        RegisterPoemBundles();
        RegisterStudy();
        // Ids are passed as the strings "1" to "40". RegisterCharacterBundles builds every bundle
        // name from them, and only ids that have a WriteCharacters line also get a write bundle.
        for (int id = 1; id <= 40; id++)
        {
            RegisterCharacterBundles(id.ToString());
        }
    }

    /// <summary>
    /// Every registration in this class passes through here, so all of them reach
    /// StandIn.RegisterPrefab with the same path-then-object order.
    /// </summary>
    static void Register(string path, GameObject prefab)
    {
        StandIn.RegisterPrefab(path, prefab);
    }

    /// <summary>
    /// Creates a top-level object with one component T and returns the object rather than the
    /// component; callers that need the component read it back with GetComponent, as
    /// RegisterCharacterBundles does.
    /// </summary>
    static GameObject Single<T>(string name) where T : Component
    {
        GameObject go = StandIn.NewPrefab(name);
        go.AddComponent<T>();
        return go;
    }

    /// <summary>
    /// Creates a child named name under parent and returns the new component, so callers reach the
    /// child object itself through .gameObject.
    /// </summary>
    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        return StandIn.NewChild(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// When no text is passed the label gets the empty default; the label's child object carries
    /// the given name, e.g. "Tips" or "Message".
    /// </summary>
    public static UILabel Label(GameObject parent, string name, string text = "")
    {
        UILabel label = Child<UILabel>(parent, name);
        label.text = text;
        return label;
    }

    /// <summary>A button that runs method on target when clicked (NGUI: UIButton.onClick).</summary>
    public static UIButton Button(GameObject parent, string name, MonoBehaviour target, string method)
    {
        UIButton button = Child<UIButton>(parent, name);
        // The caption is the button object's own name, e.g. "CloseButton", so each button is
        // identifiable by its text.
        Child<UILabel>(button.gameObject, "Label").text = name;
        // EventDelegate refers to the method by its name string, so the string has to match a
        // method on target for the click to reach it; renaming such a method without updating the
        // string silently unwires the button.
        button.onClick.Add(new EventDelegate(target, method));
        return button;
    }

    /// <summary>A request object on its own child, as DataRequestBase.Stop toggles its object.</summary>
    public static DataRequestBase Request(GameObject parent, bool globalLoading)
    {
        // Putting the request on its own child named "DataRequest" means toggling that child's
        // active state does not touch the parent that owns it.
        DataRequestBase request = Child<DataRequestBase>(parent, "DataRequest");
        // Callers choose the flag: the login, form, payment, download, dictionary and study
        // builders pass true, while the managers, charts, advertisement and poem items pass false.
        request.isGlobalLoading = globalLoading;
        return request;
    }

    public static RemoteDataManager RemoteData(GameObject parent)
    {
        RemoteDataManager remote = Child<RemoteDataManager>(parent, "RemoteDataManager");
        // The manager's own request is nested one level further down and always uses false, so
        // each RemoteData owner carries a request object two levels below it.
        remote.dataRequestAPIImp = Request(remote.gameObject, false);
        return remote;
    }

    static GameObject MoreProductsManager()
    {
        GameObject go = StandIn.NewPrefab("MoreProductsManager");
        // The request becomes a child of the manager object, and the manager's dataRequestBase
        // field points at it.
        go.AddComponent<MoreProductsManager>().dataRequestBase = Request(go, false);
        return go;
    }

    static GameObject DBManager()
    {
        GameObject go = StandIn.NewPrefab("DBManager");
        // The root carries its own SimpleSQLManager with no databaseFile set here, next to
        // DBManager.
        go.AddComponent<SimpleSQL.SimpleSQLManager>();
        DBManager db = go.AddComponent<DBManager>();
        // The old database gets a separate child with a second SimpleSQLManager, so the two
        // databases are kept in different components.
        GameObject old = StandIn.NewChild(go, "OldDbManager");
        old.AddComponent<SimpleSQL.SimpleSQLManager>().databaseFile = "old.db";
        db.oldDbManager = old.AddComponent<OldDbManager>();
        // The link runs both ways: db.oldDbManager reaches the child, and the child's dbManager
        // reaches back to db.
        db.oldDbManager.dbManager = db;
        return go;
    }

    static GameObject MessageCenter()
    {
        GameObject go = StandIn.NewPrefab("MessageCenter");
        MessageCenter center = go.AddComponent<MessageCenter>();
        // The grid is a child of the center object, while the toast prefab built next is a
        // separate top-level object kept only in stringMessagePrefab.
        center.stringMessageGrid = Child<UIGrid>(go, "Grid");
        GameObject item = StandIn.NewPrefab("StringMessage");
        item.AddComponent<UIWidget>();
        // The toast's background and content are children of the item, so every copy made from the
        // prefab brings its own sprite and label.
        StringMessageContral toast = item.AddComponent<StringMessageContral>();
        toast.background = Child<UISprite>(item, "Background");
        toast.content = Child<UILabel>(item, "Content");
        center.stringMessagePrefab = item;
        return go;
    }

    static GameObject MissionManager()
    {
        GameObject go = StandIn.NewPrefab("MissionManager");
        // The mission manager's request is a child of the manager, created with globalLoading
        // false.
        go.AddComponent<MissionManager>().dataRequestAPIImp = Request(go, false);
        return go;
    }

    static GameObject StudentStatisticsManager()
    {
        GameObject go = StandIn.NewPrefab("StudentStatisticsManager");
        StudentStatisticsManager manager = go.AddComponent<StudentStatisticsManager>();
        manager.dataRequestAPIImp = Request(go, false);
        // Like StudentInfoManager, this manager gets both a direct request and a
        // RemoteDataManager, and each of them carries its own request child.
        manager.remoteDataManager = RemoteData(go);
        return go;
    }

    static GameObject StudentInfoManager()
    {
        GameObject go = StandIn.NewPrefab("StudentInfoManager");
        StudentInfoManager manager = go.AddComponent<StudentInfoManager>();
        manager.dataRequestAPIImp = Request(go, false);
        manager.remoteDataManager = RemoteData(go);
        // The login window is a separate top-level object built by LoginWindow and held only
        // through this field; it is not a child of the manager.
        manager.loginWindow = LoginWindow();
        return go;
    }

    /// <summary>Window frame of WindowBase: a background and the window body.</summary>
    static GameObject Window<T>(string name, out T window) where T : WindowBase
    {
        // Every window built here gets a UIPanel on its root alongside T.
        GameObject go = StandIn.NewPrefab(name);
        go.AddComponent<UIPanel>();
        // T is added on the root, so callers that need a specific subclass (LoginWindowContral,
        // DownloadCachesWindowContral, a ConfirmWindow) get their fields directly from the out
        // value, while callers that pass WindowBase add their controller as a second component.
        window = go.AddComponent<T>();
        window.background = Child<UISprite>(go, "Background").gameObject;
        // The body's object is stored in window.window, and most builders attach their content
        // under it rather than under the root.
        window.window = Child<UIWidget>(go, "Window").gameObject;
        return go;
    }

    static FieldBase Field(FormBase form, string name, bool isNeed)
    {
        // The field becomes a child of the form's object, so the FormBase component sits one level
        // above its fields.
        FieldBase field = Child<FieldBase>(form.gameObject, name);
        field.isNeed = isNeed;
        // Input and tips label both live on the field's object; the tips label is a child of it
        // named "Tips".
        field.input = field.gameObject.AddComponent<UIInput>();
        field.tipsLabel = Label(field.gameObject, "Tips");
        return field;
    }

    public static GameObject LoginWindow()
    {
        LoginWindowContral login;
        // LoginWindowContral is passed as T, so login already has its background and window fields
        // set.
        GameObject go = Window("LoginWindow", out login);
        GameObject body = login.window;
        // The login request is the one request on this window built with globalLoading true.
        login.dataRequestAPIImp = Request(go, true);
        login.form = Child<FormBase>(body, "Form");
        login.formObj = login.form.gameObject;
        // Only the UIInput of each field is stored; the FieldBase that owns it stays on the form's
        // child.
        login.sid = Field(login.form, "Sid", true).input;
        login.password = Field(login.form, "Password", true).input;
        // Both buttons sit on the form object and call methods of the login controller by name.
        Button(login.formObj, "LoginButton", login, "Login");
        Button(login.formObj, "RegisterButton", login, "AutoRegister");
        login.registerBackObj = StandIn.NewChild(body, "RegisterBack");
        login.sidLabel = Label(login.registerBackObj, "SidLabel");
        login.passwordLabel = Label(login.registerBackObj, "PasswordLabel");
        // The password hint lives under the register-back area, and its disableObject is the hint
        // label's own object.
        PasswordCheck check = Child<PasswordCheck>(login.registerBackObj, "PasswordHint");
        check.disableObject = Label(check.gameObject, "Hint", "这是初始密码，请登录后尽快修改密码").gameObject;
        // The register-back area starts inactive; its OK button is added to it afterwards and is
        // created under the inactive object.
        login.registerBackObj.SetActive(false);
        Button(login.registerBackObj, "OkButton", login, "Close");
        login.errorTipLabel = Label(body, "ErrorTip");
        // The body carries a second Close button next to the OK button inside the register-back
        // area; both call the same method.
        Button(body, "CloseButton", login, "Close");
        return go;
    }

    static GameObject LoadingObj()
    {
        GameObject go = StandIn.NewPrefab("LoadingObj");
        go.AddComponent<UIPanel>().alpha = 0;   // hidden until a request or download shows it
        LoadingObjContral loading = go.AddComponent<LoadingObjContral>();
        // isGlobal is set on the loading controller itself, apart from the request flags used
        // elsewhere.
        loading.isGlobal = true;
        // Slider, text and percent labels are children of the loading root, so they sit under the
        // panel whose alpha starts at zero.
        loading.slider = Child<UISlider>(go, "Slider");
        loading.processText = Label(go, "ProcessText");
        loading.processPercent = Label(go, "ProcessPercent");
        loading.car = StandIn.NewChild(go, "Car");
        // The car carries a 2D rigidbody and polygon collider, and the Ground child a 2D box
        // collider, so 2D physics can act between them.
        loading.car.AddComponent<Rigidbody2D>();
        loading.car.AddComponent<PolygonCollider2D>();
        Child<BoxCollider2D>(go, "Ground");
        // The cancel button calls Close on the loading controller, not on a window.
        Button(go, "CancelButton", loading, "Close");
        return go;
    }

    static GameObject AdvertisementManager()
    {
        GameObject go = StandIn.NewPrefab("AdvertisementManager");
        // The root carries a UIRoot and a UIPanel of its own, unlike the other managers.
        go.AddComponent<UIRoot>();
        go.AddComponent<UIPanel>();
        AdvertisementManager ad = go.AddComponent<AdvertisementManager>();
        ad.dataRequestBase = Request(go, false);
        // Icon and detail images are fetched through two separate DownLoadBase children.
        ad.downLoadBase = Child<DownLoadBase>(go, "IconDownload");
        ad.detailDownLoadBase = Child<DownLoadBase>(go, "DetailDownload");
        ad.iconObj = StandIn.NewChild(go, "Icon");
        ad.iconObj.AddComponent<UIAnchor>();
        ad.iconSprite = ad.iconObj.AddComponent<UITexture>();
        // Clicking the icon opens the detail through ShowAdvertisementDetail on the manager.
        ad.iconObj.AddComponent<UIButton>().onClick.Add(new EventDelegate(ad, "ShowAdvertisementDetail"));
        ad.detailObj = StandIn.NewChild(go, "Detail");
        ad.detailSprite = Child<UITexture>(ad.detailObj, "Image");
        // The detail image gets a BoxCollider next to its UIButton, because NGUI receives clicks
        // through colliders.
        ad.detailSprite.gameObject.AddComponent<BoxCollider>();
        OpenUrl open = ad.detailSprite.gameObject.AddComponent<OpenUrl>();
        // Clicking the detail image calls Open on an OpenUrl component on the same object.
        ad.detailSprite.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(open, "Open"));
        Button(ad.detailObj, "CloseButton", ad, "HideAdvertisementDetail");
        ad.iconObj.SetActive(false);
        // Icon and detail both start inactive.
        ad.detailObj.SetActive(false);
        return go;
    }

    static GameObject LoadingScence()
    {
        GameObject go = StandIn.NewPrefab("LoadingScence");
        go.AddComponent<UIPanel>();
        // A plain ViewBase sits on the root next to the panel; the progress parts live on a child.
        go.AddComponent<ViewBase>();
        ChangeLoadingValue value = Child<ChangeLoadingValue>(go, "Progress");
        // Slider and percent label are on the "Progress" child, so the ChangeLoadingValue there
        // reaches them through its own fields.
        value.slider = value.gameObject.AddComponent<UISlider>();
        value.label = Label(value.gameObject, "Percent");
        return go;
    }

    static GameObject ConfirmWindow<T>(string name, bool confirmButton) where T : ConfirmWindow
    {
        T confirm;
        // Passing T keeps the exact confirm subclass, so PressToConfirm and AnswerToConfirm get
        // their message label and buttons from the same code.
        GameObject go = Window(name, out confirm);
        confirm.messageLabel = Label(confirm.window, "Message");
        // With confirmButton false, no confirm button is added here at all.
        if (confirmButton)
        {
            Button(confirm.window, "ConfirmButton", confirm, "Confirm");
        }
        // A CancelButton bound to Close is added whether or not the confirm button was.
        Button(confirm.window, "CancelButton", confirm, "Close");
        return go;
    }

    /// <summary>Parental gate: the hold button reports press and release to PressToConfirm.</summary>
    static GameObject PressToConfirmWindow()
    {
        GameObject go = ConfirmWindow<PressToConfirm>("PressToConfirmWindow", false);
        // The PressToConfirm component is the T that ConfirmWindow<T> added on the root, so
        // GetComponent returns that same instance.
        PressToConfirm confirm = go.GetComponent<PressToConfirm>();
        // The hold control is a UIEventTrigger rather than a UIButton, because it has to report
        // both press and release.
        UIEventTrigger hold = Child<UIEventTrigger>(confirm.window, "HoldButton");
        // The press and release delegates point at the window's methods by name, so both method
        // names must exist on PressToConfirm.
        hold.onPress.Add(new EventDelegate(confirm, "OnPress"));
        hold.onRelease.Add(new EventDelegate(confirm, "OnRelease"));
        return go;
    }

    /// <summary>A text field of a form that also shows the property of the same name (ResultBase).</summary>
    static FieldBase TextField<T>(GameObject form, string name, bool isNeed) where T : FieldBase
    {
        // Creating the child as T is what makes the later casts in UserCenterWindow valid: a call
        // with PassTeldBase returns a FieldBase that really is a PasswordFieldBase.
        FieldBase field = Child<T>(form, name);
        field.isNeed = isNeed;
        field.input = field.gameObject.AddComponent<UIInput>();
        field.tipsLabel = Label(field.gameObject, "Tips");
        // A FieldValueBase on the same object is what lets the field also show the value; the
        // plain Field helper does not add one.
        field.gameObject.AddComponent<FieldValueBase>();
        return field;
    }

    /// <summary>A radio field whose value is the name of the checked toggle.</summary>
    static FieldBase ToggleField(GameObject form, string name, int group, params string[] values)
    {
        FieldBase field = Child<FieldBase>(form, name);
        // The type is set to CheckBox, and no input or tips label is added to a toggle field.
        field.type = FieldBase.FieldType.CheckBox;
        FieldValueBase shown = field.gameObject.AddComponent<FieldValueBase>();
        // The array is sized to the values passed, e.g. "M" and "F" give two toggles.
        shown.valueToggles = new UIToggle[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            // Each toggle object is named after its value, so the name of the checked toggle is
            // the field's value.
            shown.valueToggles[i] = Child<UIToggle>(field.gameObject, values[i]);
            // Toggles that share a group act as one radio set; Sex uses 31 and HasTips uses 32, so
            // they do not clear each other.
            shown.valueToggles[i].group = group;
        }
        return field;
    }

    static T Content<T>(GameObject parent, string name) where T : GlobalBase
    {
        GameObject go = StandIn.NewChild(parent, name);
        // The FormBase goes on the content object itself, so the content and its form share one
        // object.
        go.AddComponent<FormBase>();
        T content = go.AddComponent<T>();
        // The fields are set by reflection because T is only known to be a GlobalBase; a T without
        // public fields named "form" and "dataRequestBase" makes GetField return null, and
        // SetValue then throws.
        content.GetType().GetField("form").SetValue(content, go.GetComponent<FormBase>());
        // The content's request uses globalLoading true.
        content.GetType().GetField("dataRequestBase").SetValue(content, Request(go, true));
        // Each content gets a SubmitButton bound to its own Submit method.
        Button(go, "SubmitButton", content, "Submit");
        return content;
    }

    /// <summary>The personal centre: sid, VIP period, switch and log out, profile, password, settings, feedback.</summary>
    public static GameObject UserCenterWindow()
    {
        WindowBase window;
        GameObject go = Window("UserCenterWindow", out window);
        GameObject body = window.window;
        // Find locates the "Sid" child just created by Child, so the label lands under it; Find
        // returns the first child of that name.
        Child<ShowSidContral>(body, "Sid").label = Label(body.transform.Find("Sid").gameObject, "Label");
        VIPTime vip = Child<VIPTime>(body, "VIP");
        vip.des = StandIn.NewChild(vip.gameObject, "Des");
        vip.vipTime = Label(vip.des, "Time");
        // VIPTime's checkUpdte flag is set on the prefab.
        vip.checkUpdte = true;

        LoginStudentContral account = Child<LoginStudentContral>(body, "Account");
        account.showConfirm = Child<ShowObject>(account.gameObject, "Confirm");
        // The account section builds its own ConfirmWindow instance, separate from the one
        // registered in RegisterAll.
        account.showConfirm.showPrefab = ConfirmWindow<ConfirmWindow>("ConfirmWindow", true);
        Button(account.gameObject, "SwitchButton", account, "ChangeStudent");
        Button(account.gameObject, "LogoutButton", account, "LogoutConfirm");

        baseInfoContentContral baseInfo = Content<baseInfoContentContral>(body, "BaseInfo");
        // The base-info ResultBase shares the content object with the form, and the fields below
        // are its children.
        baseInfo.resultBase = baseInfo.gameObject.AddComponent<ResultBase>();
        TextField<FieldBase>(baseInfo.gameObject, "Name", true);
        ToggleField(baseInfo.gameObject, "Sex", 31, "M", "F");
        TextField<FieldBase>(baseInfo.gameObject, "Contact", false);

        setPasswordContentContral password = Content<setPasswordContentContral>(body, "Password");
        // The cast holds because TextField created the child as PasswordFieldBase.
        PasswordFieldBase old = (PasswordFieldBase)TextField<PasswordFieldBase>(password.gameObject, "OldPassword", true);
        old.passwordType = PasswordFieldBase.PasswordType.OldPassword;
        PasswordFieldBase repeat = (PasswordFieldBase)TextField<PasswordFieldBase>(password.gameObject, "RepeatPassword", true);
        repeat.passwordType = PasswordFieldBase.PasswordType.RepeatPassword;
        // NewPassword is created after RepeatPassword and becomes its compareField, so the repeat
        // field is linked to the new password field.
        repeat.compareField = TextField<PasswordFieldBase>(password.gameObject, "NewPassword", true);

        studyConfigContentContral config = Content<studyConfigContentContral>(body, "StudyConfig");
        // Study settings follow the same pattern as base info: a ResultBase on the content, then
        // text and toggle fields as children.
        config.resultBase = config.gameObject.AddComponent<ResultBase>();
        TextField<FieldBase>(config.gameObject, "StudyNum", true);
        TextField<FieldBase>(config.gameObject, "StudyTime", true);
        ToggleField(config.gameObject, "HasTips", 32, "1", "0");

        feedBackContentContral feedBack = Content<feedBackContentContral>(body, "FeedBack");
        TextField<FieldBase>(feedBack.gameObject, "Content", true);
        TextField<FieldBase>(feedBack.gameObject, "Contact", false);
        // Orders adds its own content section, with paging, under the same body.
        Orders(body);
        ShowObject address = Child<ShowObject>(body, "AddressButton");
        // This ExpressAddressWindow is a separate instance from the one that PaySelectWindow
        // builds.
        address.showPrefab = ExpressAddressWindow();
        Label(address.gameObject, "Label", "收货地址");
        // The address button shows its window through ShowObject.ShowNoRet.
        address.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(address, "ShowNoRet"));
        // The window's Close goes on the body; the window itself here is the WindowBase from
        // Window.
        Button(body, "CloseButton", window, "Close");
        return go;
    }
    /// <summary>A value bar (ProcessBarShowContral) whose label shows the value.</summary>
    static ProcessBarShowContral Bar(GameObject parent, string name)
    {
        ProcessBarShowContral bar = Child<ProcessBarShowContral>(parent, name);
        // Slider and value label are both added to the bar's own object, not to children.
        bar.slider = bar.gameObject.AddComponent<UISlider>();
        bar.valueLabel = bar.gameObject.AddComponent<UILabel>();
        return bar;
    }

    /// <summary>A scrolled grid: the scroll view with its scroll bar, the grid inside.</summary>
    static UIGrid ScrollGrid(GameObject parent)
    {
        UIScrollView view = Child<UIScrollView>(parent, "ScrollView");
        // The scroll bar is a sibling of the scroll view under parent, and the view's
        // verticalScrollBar points at it.
        view.verticalScrollBar = Child<UIScrollBar>(parent, "ScrollBar");
        // The grid is created inside the scroll view's object and returned; the view itself is
        // reached only through the grid's parent.
        return Child<UIGrid>(view.gameObject, "Grid");
    }

    /// <summary>A chart: its two axes with their scale labels and the prefab of one value.</summary>
    static T Chart<T>(GameObject parent, string name, ChartItem item) where T : ChartContral
    {
        T chart = Child<T>(parent, name);
        // A single Scale prefab is made per chart and shared by both axes.
        GameObject scale = StandIn.NewPrefab("Scale");
        scale.AddComponent<ChartScaleItem>().scaleNameLabel = scale.AddComponent<UILabel>();
        chart.xLine = Child<ChartLine>(chart.gameObject, "XAxis");
        chart.yLine = Child<ChartLine>(chart.gameObject, "YAxis");
        // The axis enum is set on each ChartLine so the two lines can be told apart.
        chart.xLine.axis = ChartLine.Axis.X;
        chart.yLine.axis = ChartLine.Axis.Y;
        foreach (ChartLine line in new[] { chart.xLine, chart.yLine })
        {
            line.gameObject.AddComponent<UISprite>();
            line.scaleItem = scale;
        }
        // The item prefab comes from the caller; StatisticsWindow passes the same point prefab to
        // two charts.
        chart.itemPrefab = item.gameObject;
        return chart;
    }

    /// <summary>The games of one ability: each game's time, accuracy and count, sorted by the checked toggle (group 66).</summary>
    static GameObject AbilityDetailWindow()
    {
        WindowBase window;
        GameObject go = Window("AbilityDetailWindow", out window);
        // The detail controller is added to the root next to the WindowBase that Window created.
        MiniGameDetailStatisticsWindowContral detail = go.AddComponent<MiniGameDetailStatisticsWindowContral>();
        GameObject sort = StandIn.NewChild(window.window, "Sort");
        string[] sorts = { "按时间", "按正确率", "按次数" };
        for (int i = 0; i < sorts.Length; i++)
        {
            // Toggles are named "0", "1" and "2" after their index.
            UIToggle toggle = Child<UIToggle>(sort, i.ToString());
            toggle.group = 66;
            // The first toggle starts active, so the list opens sorted by the first label.
            toggle.startsActive = i == 0;
            // Every toggle's change calls ChangeSort, so the controller is called when a toggle is
            // checked and again when it is unchecked.
            toggle.onChange.Add(new EventDelegate(detail, "ChangeSort"));
            Label(toggle.gameObject, "Label", sorts[i]);
        }
        detail.grid = ScrollGrid(window.window);
        GameObject item = StandIn.NewPrefab("Game");
        gameStatisticsItemContral game = item.AddComponent<gameStatisticsItemContral>();
        game.gameType = Label(item, "Name");
        game.timeShow = Bar(item, "Time");
        game.accuracyShow = Bar(item, "Accuracy");
        game.countShow = Bar(item, "Count");
        // The game item prefab is a separate top-level object with a name label and three bars.
        detail.itemPrefab = item;
        // Close is bound to the WindowBase, not to the detail controller.
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>Parental gate on desktops: a sum to answer.</summary>
    static GameObject AnswerToConfirmWindow()
    {
        // With confirmButton false the base window has only Cancel; the confirm button is added
        // below, bound to CheckAnswer instead of Confirm.
        GameObject go = ConfirmWindow<AnswerToConfirm>("AnswerToConfirm", false);
        // The component fetched here is the AnswerToConfirm that ConfirmWindow<T> added.
        AnswerToConfirm answer = go.GetComponent<AnswerToConfirm>();
        answer.questionLabel = Label(answer.window, "Question");
        // The answer field is a bare UIInput child with no FieldBase.
        answer.answerInput = Child<UIInput>(answer.window, "Answer");
        answer.tipsLabel = Label(answer.window, "Tips");
        Button(answer.window, "ConfirmButton", answer, "CheckAnswer");
        return go;
    }

    /// <summary>A label that shows the property of the same name (ResultBase).</summary>
    static FieldValueBase ValueField(GameObject parent, string name, string preUnit = null)
    {
        FieldValueBase field = Child<FieldValueBase>(parent, name);
        field.valueLabel = field.gameObject.AddComponent<UILabel>();
        // showUnit follows from preUnit: with "￥" the unit is shown, and with the default null it
        // is not.
        field.showUnit = preUnit != null;
        field.preUnit = preUnit;
        return field;
    }

    static DownloadTextureAndSave Picture(GameObject parent, string name)
    {
        DownloadTextureAndSave picture = Child<DownloadTextureAndSave>(parent, name);
        // The texture goes on the same object as the downloader, so the downloader can fill its
        // own UITexture.
        picture.uiTexture = picture.gameObject.AddComponent<UITexture>();
        return picture;
    }

    /// <summary>The store: six products a page; a product opens its detail.</summary>
    public static GameObject GoodListWindow()
    {
        WindowBase window;
        GameObject go = Window("GoodListWindow", out window);
        // The list controller sits on the root next to the WindowBase.
        GoodListWindowContral list = go.AddComponent<GoodListWindowContral>();
        list.remoteDataManager = RemoteData(go);
        list.grid = Child<UIGrid>(window.window, "Grid");
        list.nowPageLabel = Label(window.window, "Page");
        // Only the arrow objects are stored, so the controller can show or hide them.
        list.preButton = Button(window.window, "PreButton", list, "PrePage").gameObject;
        list.nextButton = Button(window.window, "NextButton", list, "NextPage").gameObject;
        Button(window.window, "CloseButton", window, "Close");

        GameObject item = StandIn.NewPrefab("GoodItem");
        GoodItemContral good = item.AddComponent<GoodItemContral>();
        // The good's ResultBase shares the item object with the value fields' parent, and each
        // ValueField child is named after a property.
        good.result = item.AddComponent<ResultBase>();
        ValueField(item, "Title");
        ValueField(item, "Price", "￥");
        // The VIP price object is kept as a GameObject so it can be shown or hidden as a whole.
        good.vipPrice = ValueField(item, "VipPrice", "VIP￥").gameObject;
        good.isHot = Label(item, "IsHot", "热卖").gameObject;
        good.texture = Picture(item, "Cover");
        good.showDetail = Child<ShowObject>(item, "Detail");
        // Each good item carries a full GoodDetailWindow prefab through its ShowObject.
        good.showDetail.showPrefab = GoodDetailWindow();
        // Clicking anywhere on the item calls ShowDetail on the good's controller.
        item.AddComponent<UIButton>().onClick.Add(new EventDelegate(good, "ShowDetail"));
        list.itemPrefab = item;
        return go;
    }

    static GameObject GoodDetailWindow()
    {
        WindowBase window;
        GameObject go = Window("GoodDetailWindow", out window);
        GameObject body = window.window;
        GoodDetailWindowContral detail = go.AddComponent<GoodDetailWindowContral>();
        // The good's ResultBase is on a "Good" child, and its value fields are built under that
        // child.
        detail.goodResult = Child<ResultBase>(body, "Good");
        GameObject good = detail.goodResult.gameObject;
        ValueField(good, "Title");
        ValueField(good, "Des");
        ValueField(good, "Price", "￥");
        detail.vipPrice = ValueField(good, "VipPrice", "VIP￥").gameObject;
        detail.vipInfo = StandIn.NewChild(body, "VIPInfo");
        // VIP info has its own ResultBase, separate from the good's, so it can take different
        // data.
        detail.serviceResult = detail.vipInfo.AddComponent<ResultBase>();
        Label(detail.vipInfo, "Label", "您的VIP会员有效期至");
        // isDate marks the end time field for date display.
        ValueField(detail.vipInfo, "EndTime").isDate = true;
        detail.texture = Picture(body, "Cover");
        detail.scrollBox = Child<ScrollBoxWindowContral>(body, "ScrollBox");
        detail.scrollBox.scrollView = detail.scrollBox.gameObject.AddComponent<UIScrollView>();
        // The detail window's request and downloader are children of the root, not of the body.
        detail.dataRequestBase = Request(go, true);
        detail.downLoadBase = Child<DownLoadBase>(go, "Download");
        detail.paySelectShow = Child<ShowObject>(go, "PaySelect");
        // Each detail window builds its own PaySelectWindow instance.
        detail.paySelectShow.showPrefab = PaySelectWindow();
        Button(body, "PayButton", detail, "ToPay");
        Button(body, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>Ways to pay on this platform (the desktop's web pay pages); real goods ask for the address first.</summary>
    static GameObject PaySelectWindow()
    {
        WindowBase window;
        GameObject go = Window("PaySelectWindow", out window);
        PaySelectWindowContral pay = go.AddComponent<PaySelectWindowContral>();
        // The desktop pay buttons sit under a "PC" child, kept in pcPayObject.
        pay.pcPayObject = StandIn.NewChild(window.window, "PC");
        Button(pay.pcPayObject, "WebPayButton", pay, "PayWithPCWeb");
        Button(pay.pcPayObject, "BankPayButton", pay, "PayWithPCBankWeb");
        pay.showExpressWindow = Child<ShowObject>(go, "ExpressAddress");
        // The address window is nested inside this pay select through ShowObject.
        pay.showExpressWindow.showPrefab = ExpressAddressWindow();
        // The pay request uses globalLoading true.
        pay.dataRequestBase = Request(go, true);
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    static GameObject ExpressAddressWindow()
    {
        WindowBase window;
        GameObject go = Window("ExpressAddressWindow", out window);
        SetExpressAddressWindowContral express = go.AddComponent<SetExpressAddressWindowContral>();
        express.form = Child<FormBase>(window.window, "Form");
        // The ResultBase goes on the form's object, so the four fields below are its children and
        // show its values.
        express.resultBase = express.form.gameObject.AddComponent<ResultBase>();
        TextField<FieldBase>(express.form.gameObject, "Contact", true);
        TextField<FieldBase>(express.form.gameObject, "Phone", true);
        TextField<FieldBase>(express.form.gameObject, "Address", true);
        // PostCode is the one optional field of the address form.
        TextField<FieldBase>(express.form.gameObject, "PostCode", false);
        express.submitButton = Button(window.window, "SubmitButton", express, "Submit");
        // The tips object starts inactive, and its text is fixed here.
        express.tips = Label(window.window, "Tips", "提交后将为您下单并前往支付").gameObject;
        express.tips.SetActive(false);
        express.dataRequestBase = Request(go, true);
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>VIP upgrade: the VIP product's price; paying goes through the parental gate.</summary>
    public static GameObject VIPInfoWindow()
    {
        WindowBase window;
        GameObject go = Window("VIPInfoWindow", out window);
        VIPInfoWindowContral vip = go.AddComponent<VIPInfoWindowContral>();
        // SendMessageObject on the root is set to call ShowContent.
        go.AddComponent<SendMessageObject>().method = "ShowContent";
        vip.remoteDataManager = RemoteData(go);
        // The content label carries fixed text; the price label starts empty.
        vip.content = Label(window.window, "Content", "开通VIP会员，全部课程随意学");
        vip.priceLabel = Label(window.window, "Price");
        vip.paySelectShow = Child<ShowObject>(go, "PaySelect");
        vip.paySelectShow.showPrefab = PaySelectWindow();
        // The pay button calls ConfirmToShow on the VIP controller rather than opening pay select
        // directly.
        vip.payButton = Button(window.window, "PayButton", vip, "ConfirmToShow").gameObject;
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>The fields of an order (ResultBase); the state reads as paid or not.</summary>
    static void OrderFields(GameObject parent, bool detail)
    {
        ValueField(parent, "Serial");
        ValueField(parent, "Products");
        ValueField(parent, "Amount", "￥");
        // Only CreateTime is marked as a date.
        ValueField(parent, "CreateTime").isDate = true;
        FieldValueBase state = ValueField(parent, "State");
        // tranceShow turns on value translation: the state value at index k of stringTranList is
        // shown as index k of stringShowList, so "1" is shown as the second text. The two lists
        // must stay the same length and order.
        state.tranceShow = true;
        state.stringTranList = new List<string> { "0", "1" };
        state.stringShowList = new List<string> { "未付款", "已付款" };
        // Only the detail variant adds the delivery fields.
        if (detail)
        {
            ValueField(parent, "Contact");
            ValueField(parent, "Phone");
            ValueField(parent, "Address");
        }
    }

    /// <summary>The student's orders in the personal centre, five a page; an order opens its detail.</summary>
    static void Orders(GameObject body)
    {
        ordersContentContral orders = Child<ordersContentContral>(body, "Orders");
        // The orders ResultBase and request both sit on the orders object, the request with
        // globalLoading true.
        orders.resultBase = orders.gameObject.AddComponent<ResultBase>();
        orders.dataRequestBase = Request(orders.gameObject, true);
        ListFieldBase list = Child<ListFieldBase>(orders.gameObject, "OrderRecordList");
        list.grid = Child<UIGrid>(list.gameObject, "Grid");
        // The list item is a separate top-level object with a UIEventTrigger, its own ResultBase
        // and the short field set.
        list.item = StandIn.NewPrefab("OrderItem");
        list.item.AddComponent<UIEventTrigger>();
        ResultBase item = list.item.AddComponent<ResultBase>();
        OrderFields(list.item, false);
        WindowBase window;
        // The order detail window is built here as the item ResultBase's detailWindowPrefab, not
        // through a ShowObject.
        item.detailWindowPrefab = Window("OrderDetailWindow", out window);
        // The detail window's ResultBase is added to its root, while its fields are built under
        // the body.
        item.detailWindowPrefab.AddComponent<ResultBase>();
        OrderFields(window.window, true);
        Button(window.window, "CloseButton", window, "Close");
        // The order paging buttons call Pre and Next, unlike the PrePage and NextPage used by the
        // other lists.
        orders.preButton = Button(orders.gameObject, "PreButton", orders, "Pre").gameObject;
        orders.nextButton = Button(orders.gameObject, "NextButton", orders, "Next").gameObject;
    }

    // The poems' text, one line per poem id (1..7), for the content bundles the server replacement names.
    static readonly string[] PoemTexts =
    {
        "床前明月光疑是地上霜举头望明月低头思故乡",
        "春眠不觉晓处处闻啼鸟夜来风雨声花落知多少",
        "鹅鹅鹅曲项向天歌白毛浮绿水红掌拨清波",
        "白日依山尽黄河入海流欲穷千里目更上一层楼",
        "锄禾日当午汗滴禾下土谁知盘中餐粒粒皆辛苦",
        "千山鸟飞绝万径人踪灭孤舟蓑笠翁独钓寒江雪",
        "人之初性本善性相近习相远",
    };

    /// <summary>Each poem's content bundle: the recitation and the text, five characters a row.</summary>
    static void RegisterPoemBundles()
    {
        // Poem bundle numbers are index + 1, so PoemTexts[0] goes to "poem1.unity3d" and its sound
        // to "Sound/Poem/1".
        for (int i = 0; i < PoemTexts.Length; i++)
        {
            GameObject content = StandIn.NewPrefab("PoemContent" + (i + 1));
            // Resources.Load returns null for a missing path, and "as AudioClip" gives null for
            // any other type, so a missing sound leaves the clip unset instead of throwing.
            content.AddComponent<AudioSource>().clip = Resources.Load("Sound/Poem/" + (i + 1)) as AudioClip;
            content.AddComponent<TextReadContral>();
            // One label per character, named Character1, Character2 and so on.
            for (int c = 0; c < PoemTexts[i].Length; c++)
            {
                // Five characters per row, 60 apart across and 80 apart down: c = 7 gives x = 120,
                // y = -80. A twenty-character poem makes four rows, and the twelve-character last
                // one makes three, with two on the last row.
                Label(content, "Character" + (c + 1), PoemTexts[i].Substring(c, 1)).transform.localPosition = new Vector3(c % 5 * 60, -(c / 5) * 80, 0);
            }
            StandIn.RegisterBundle("http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + "/files/poem" + (i + 1) + ".unity3d", content);
        }
    }

    /// <summary>The poems: type tabs, the poems of the chosen type, and the content to listen, record and replay.</summary>
    public static GameObject PoemListWindow()
    {
        WindowBase window;
        GameObject go = Window("PoemListWindow", out window);
        PoemListWindowContral poems = go.AddComponent<PoemListWindowContral>();
        // The type tabs go into "TypeGrid"; each tab prefab is a UIToggle with a poemTypeButton
        // label.
        poems.grid = Child<UIGrid>(window.window, "TypeGrid");
        GameObject tab = StandIn.NewPrefab("PoemTypeButton");
        tab.AddComponent<UIToggle>();
        tab.AddComponent<poemTypeButton>().label = Label(tab, "Label");
        poems.itemPrefab = tab;

        PoemTypeListContral list = Child<PoemTypeListContral>(window.window, "PoemList");
        poems.listContral = list;
        // The list's target is the window root, where PoemListWindowContral sits.
        list.target = go;
        list.grid = Child<UIGrid>(list.gameObject, "Grid");
        list.remoteDataManager = RemoteData(list.gameObject);
        list.preButton = Button(list.gameObject, "PreButton", list, "PrePage").gameObject;
        list.nextButton = Button(list.gameObject, "NextButton", list, "NextPage").gameObject;
        list.pageLabel = Label(list.gameObject, "Page");
        GameObject item = StandIn.NewPrefab("PoemButton");
        poemButtonContral button = item.AddComponent<poemButtonContral>();
        button.label = Label(item, "Title");
        button.recordTag = Label(item, "RecordTag", "已录音").gameObject;
        // Each poem button carries its own request and downloader, so a poem's content is fetched
        // from its button.
        button.dataRequestBase = Request(item, false);
        button.downLoadBase = Child<DownLoadBase>(item, "DownLoad");
        // A click calls ShowPoem on the button's controller.
        item.AddComponent<UIButton>().onClick.Add(new EventDelegate(button, "ShowPoem"));
        list.itemPrefab = item;

        GameObject contentObject = StandIn.NewChild(window.window, "PoemContent");
        PoemContentContral content = contentObject.AddComponent<PoemContentContral>();
        poems.contentContral = content;
        content.scrolView = Child<UIScrollView>(contentObject, "ScrollView");
        // The scroll view gets its own UIPanel, so its content is clipped apart from the window
        // panel.
        content.scrolView.gameObject.AddComponent<UIPanel>();
        content.contentGameObject = StandIn.NewChild(content.scrolView.gameObject, "Content");
        content.scrollBar = Child<UIScrollBar>(contentObject, "ScrollBar");
        // The scroll bar starts at 0.
        content.scrollBar.value = 0f;
        Button(contentObject, "PlayButton", content, "PlaySound");
        Button(contentObject, "ReadButton", content, "ReadSelf");
        // The back button calls ShowListContent on the window controller, not on the content
        // controller.
        Button(contentObject, "BackButton", poems, "ShowListContent");
        GameObject replay = StandIn.NewChild(contentObject, "ReplayButton");
        replay.AddComponent<AudioSource>();
        // The replay button owns an AudioSource and the ReplayRecord that plays from it.
        content.replayRecordButton = replay.AddComponent<ReplayRecord>();
        Label(replay, "Label", "ReplayButton");
        replay.AddComponent<UIButton>().onClick.Add(new EventDelegate(content.replayRecordButton, "PlayRecord"));
        GameObject mic = StandIn.NewChild(contentObject, "Micphone");
        mic.AddComponent<AudioSource>();
        content.micphone = mic.AddComponent<MicphoneContral>();
        content.micphone.micObj = Label(mic, "Recording", "录音中").gameObject;
        // The microphone keeps a request of its own, with globalLoading false, next to its
        // AudioSource.
        content.micphone.dataRequestAPIImp = Request(mic, false);
        // The content panel starts inactive, so the window opens on the list.
        contentObject.SetActive(false);
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    // ---- The study scene: its steps' items and character windows ----

    /// <summary>A character button of a study step: clicking loads its bundles (UIButton → LoadCharacter).</summary>
    public static GameObject StudyButton(CharacterStudyButtonContral.StudyType type)
    {
        GameObject go = StandIn.NewPrefab("CharacterStudyButton");
        CharacterStudyButtonContral button = go.AddComponent<CharacterStudyButtonContral>();
        // The study type is set per prefab, so callers build one prefab per type.
        button.studyType = type;
        button.label = Child<UILabel>(go, "Label");
        button.anim = go.AddComponent<AnimBase>();
        // Animation and downloader are components on the root, not children.
        button.downloadBase = go.AddComponent<DownLoadBase>();
        Child<UIToggle>(go, "Toggle");
        // A click calls LoadCharacter; the Toggle child is added without being stored.
        go.AddComponent<UIButton>().onClick.Add(new EventDelegate(button, "LoadCharacter"));
        return go;
    }

    public static GameObject Arrow(string name)
    {
        GameObject go = StandIn.NewPrefab(name);
        // An arrow is a bare object with one UIButton and nothing wired to it here.
        go.AddComponent<UIButton>();
        return go;
    }

    static T Voiced<T>(GameObject parent, string name) where T : Component
    {
        // A null parent makes a top-level prefab, so the same helper builds children and
        // standalone item prefabs.
        GameObject go = parent == null ? StandIn.NewPrefab(name) : StandIn.NewChild(parent, name);
        // Every voiced object gets an AudioSource next to its component T.
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    static CharacterCard Card(GameObject parent)
    {
        CharacterCard card = Voiced<CharacterCard>(parent, "CharacterCard");
        // The character and spelling labels are children of the card, and an AnimBase is added to
        // the card object itself.
        card.ziLabel = Label(card.gameObject, "Zi");
        card.spellLabel = Label(card.gameObject, "Spell");
        // SituationWindow later reads this AnimBase back with GetComponent to hang its callbacks
        // on it.
        card.gameObject.AddComponent<AnimBase>();
        return card;
    }

    static PhraseGrid Phrases(GameObject parent, SentenceButton sentence)
    {
        PhraseGrid phrases = Child<PhraseGrid>(parent, "PhraseGrid");
        phrases.grid = Child<UIGrid>(phrases.gameObject, "Grid");
        // The phrase button is a top-level prefab (null parent), kept as the grid's item prefab
        // rather than placed in the grid.
        PhraseButton item = Voiced<PhraseButton>(null, "PhraseButton");
        item.text = Label(item.gameObject, "Text");
        item.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(item, "Click"));
        phrases.itemPrefab = item.gameObject;
        // The grid keeps the sentence button passed in, linking the phrase list to the sentence
        // that comes after it.
        phrases.sentenceButton = sentence;
        return phrases;
    }

    static SentenceButton Sentence(GameObject parent)
    {
        SentenceButton sentence = Voiced<SentenceButton>(parent, "SentenceButton");
        sentence.sentenceLabel = Label(sentence.gameObject, "Sentence");
        // A click calls Click on the sentence component.
        sentence.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(sentence, "Click"));
        return sentence;
    }

    /// <summary>卡片识字: the card, its phrases one by one, then the sentence.</summary>
    public static GameObject CardWindow()
    {
        GameObject go = StandIn.NewPrefab("CharacterCardWindow");
        CharacterCardWindowContral window = go.AddComponent<CharacterCardWindowContral>();
        // The card and the sentence are children of the window root; the sentence goes only to the
        // phrase grid, not to a window field.
        window.characterCard = Card(go);
        window.phraseGrid = Phrases(go, Sentence(go));
        return go;
    }

    /// <summary>联想识字: the card, the associate picture sequence, phrases and sentence; 字/词 switch.</summary>
    public static GameObject AssociateWindow()
    {
        GameObject go = StandIn.NewPrefab("CharacterAssociateWindow");
        // A plain WindowBase is added next to the associate controller on the root.
        go.AddComponent<WindowBase>();
        CharacterAssociateWindowContral window = go.AddComponent<CharacterAssociateWindowContral>();
        window.characterCard = Card(go);
        window.sentenceButton = Sentence(go);
        // The same sentence button is held both by the window and by its phrase grid.
        window.phraseGrid = Phrases(go, window.sentenceButton);
        window.imgsAnim = Child<AnimBase>(go, "Images");
        // The associate animation is a voiced child of the "Images" object.
        window.associateAnimPlay = Voiced<AssociateAnimPlay>(window.imgsAnim.gameObject, "AssociateAnim");
        window.associateAnimPlay.spriteRenderer = Child<SpriteRenderer>(window.associateAnimPlay.gameObject, "Sprite");
        window.associateAnimPlay.whiteRenderer = Child<SpriteRenderer>(window.associateAnimPlay.gameObject, "White");
        // When the images' AnimBase runs its call list, PlayAnim on the associate player is
        // called.
        window.imgsAnim.callList.Add(new EventDelegate(window.associateAnimPlay, "PlayAnim"));
        phraseShowButtonContral toggle = Child<phraseShowButtonContral>(go, "PhraseShowButton");
        // The phrase switch sends its method name to the window root, so ShowPhraseOrCharacter has
        // to exist on a component of that root.
        toggle.target = go;
        toggle.method = "ShowPhraseOrCharacter";
        toggle.text = Child<UISprite>(toggle.gameObject, "Sprite");
        toggle.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(toggle, "ChangeContent"));
        return go;
    }

    /// <summary>语境识字: the card; when its animation ends the situation is shown and its sentence read.</summary>
    public static GameObject SituationWindow()
    {
        GameObject go = StandIn.NewPrefab("CharacterSituationWindow");
        go.AddComponent<WindowBase>();
        CharacterSituationWindowContral window = go.AddComponent<CharacterSituationWindowContral>();
        window.characterCard = Card(go);
        AnimBase cardAnim = window.characterCard.GetComponent<AnimBase>();
        // Both callbacks go on the card's AnimBase in this order: ShowSituation first, then
        // PlaySentence.
        cardAnim.callList.Add(new EventDelegate(window, "ShowSituation"));
        cardAnim.callList.Add(new EventDelegate(window, "PlaySentence"));
        window.content = StandIn.NewChild(go, "Content");
        // The play button calls the same PlaySentence, so the sentence can be replayed after the
        // animation.
        window.playButton = Button(go, "PlayButton", window, "PlaySentence").gameObject;
        return go;
    }

    /// <summary>A read-step button: clicking reads its character (UIButton → Play).</summary>
    public static GameObject ReadButton()
    {
        // A read button is a top-level voiced prefab, so its AudioSource and controller share the
        // root.
        CharacterReadButtonContral button = Voiced<CharacterReadButtonContral>(null, "CharacterReadButton");
        GameObject go = button.gameObject;
        button.ziLabel = Label(go, "Zi");
        button.spellLabel = Label(go, "Spell");
        // growUpAnim is an AnimBase on the button root; Check is an empty child.
        button.growUpAnim = go.AddComponent<AnimBase>();
        button.checkObj = StandIn.NewChild(go, "Check");
        go.AddComponent<UIButton>().onClick.Add(new EventDelegate(button, "Play"));
        return go;
    }

    /// <summary>The sentence game's reward animation: items that each report their end (AnimBase → CallEnd).</summary>
    public static GameAnimContralImp Rewards(GameObject parent)
    {
        GameAnimContralImp rewards = Child<GameAnimContralImp>(parent, "Rewards");
        // Four reward items, Reward1 to Reward4.
        for (int i = 1; i <= 4; i++)
        {
            GameAnimItemControl item = Child<GameAnimItemControl>(rewards.gameObject, "Reward" + i);
            AnimBase anim = item.gameObject.AddComponent<AnimBase>();
            // Each item's AnimBase calls CallEnd on that same item, and the item lists that one
            // animation in animList.
            anim.callList.Add(new EventDelegate(item, "CallEnd"));
            item.animList.Add(anim);
        }
        return rewards;
    }

    public static GameObject AnswerItem()
    {
        GameObject go = StandIn.NewPrefab("CharacterAnswer");
        // The answer's label is a child named "Label".
        go.AddComponent<CharacterAnswerBase>().label = Label(go, "Label");
        return go;
    }

    /// <summary>What the study scene loads from Resources: the situation's font, pointer and zoom window.</summary>
    public static void RegisterStudy()
    {
        // The font prefab is just a UIFont component on a top-level object.
        Register("Fonts/FZKT_FIX", Single<UIFont>("FZKT_FIX"));
        Register("Prefabs/Items/point", StandIn.NewPrefab("point"));
        // The zoom window is a top-level voiced object, registered by its own path once its label
        // and animation are attached.
        SituationShowWindow zoom = Voiced<SituationShowWindow>(null, "SituationShowWindow");
        zoom.label = Label(zoom.gameObject, "Label");
        zoom.animObj = StandIn.NewChild(zoom.gameObject, "Anim");
        // GrowUpAnimation sits on the "Anim" child, not on the window root.
        zoom.animObj.AddComponent<GrowUpAnimation>();
        Register("Prefabs/Items/Character/SituationShowWindow", zoom.gameObject);
    }

    /// <summary>A character's bundles (engine content): voice, associate pictures, situation, phrase and sentence voices.</summary>
    public static void RegisterCharacterBundles(string id)
    {
        // GetComponent retrieves the CharacterExtend that Single added, since Single returns the
        // object rather than the component.
        CharacterExtend voice = Single<CharacterExtend>("voice_" + id).GetComponent<CharacterExtend>();
        voice.voice = new AudioClip { name = "voice_" + id };
        // Character bundle keys are bare file names, unlike the goods and poem keys, which are
        // full URLs.
        StandIn.RegisterBundle("character_" + id + ".unity3d", voice.gameObject);
        AssociateResource gifs = Single<AssociateResource>("gifs_" + id).GetComponent<AssociateResource>();
        gifs.voice = new AudioClip { name = "associate_" + id };
        // One timing entry and one back sprite are added.
        gifs.timeConfig.Add(0.5f);
        gifs.backSpriteList.Add(new Sprite());
        // The chained assignment makes blackSprite, whiteSprite and colorSprite refer to one
        // single Sprite.
        gifs.blackSprite = gifs.whiteSprite = gifs.colorSprite = new Sprite();
        StandIn.RegisterBundle("character_" + id + "_ex.unity3d", gifs.gameObject);
        StandIn.RegisterBundle("character_" + id + "_si.unity3d", Situation(id));
        // Two phrase bundles per id, e.g. for id "3": phrase_3_1 and phrase_3_2.
        for (int i = 1; i <= 2; i++)
        {
            GameObject phrase = Single<PhraseParam>("phrase_" + id + "_" + i);
            phrase.GetComponent<PhraseParam>().voice = new AudioClip { name = "phrase_" + id + "_" + i };
            StandIn.RegisterBundle("phrase_" + id + "_" + i + ".unity3d", phrase);
        }
        // The trailing space makes id "1" match only "1 独体结构 ..." and not the "10", "11" or "12"
        // lines. Ids 13 to 21 and 37 to 40 have no line, so Find returns null for them.
        string write = System.Array.Find(WriteCharacters, w => w.StartsWith(id + " "));
        if (write != null)
        {
            // The write bundle is built only when a line was found.
            StandIn.RegisterBundle("character_" + id + "_write.unity3d", WriteBundle(write));
        }
        GameObject sentence = Single<SentenceParam>("sentence_" + id);
        sentence.GetComponent<SentenceParam>().voice = new AudioClip { name = "sentence_" + id };
        StandIn.RegisterBundle("sentence_" + id + ".unity3d", sentence);
    }

    /// <summary>A situation prefab: a sentence with one key word (its voice, its zoom window on click).</summary>
    static GameObject Situation(string id)
    {
        GameObject go = Single<SituationContral>("situation_" + id);
        // The sentence is a voiced child of the situation root, so its AudioSource is separate
        // from the root.
        textAnim text = Voiced<textAnim>(go, "Sentence");
        text.gameObject.AddComponent<GrowUpAnimation>();
        // The back label text is a fixed prefix followed by the id.
        text.backLabel = Label(text.gameObject, "Back", "情景句子" + id);
        text.voice = new AudioClip { name = "situation_" + id };
        // The sentence sends ShowButton to the situation root.
        text.target = go;
        text.method = "ShowButton";
        // The key word is a voiced child of the sentence and is added to the sentence's keyLabels.
        keyTextAnim key = Voiced<keyTextAnim>(text.gameObject, "Key");
        key.keyLabel = Label(key.gameObject, "Label", "句子");
        key.voice = new AudioClip { name = "key_" + id };
        // Clicking the key word calls ShowZoom on it.
        key.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(key, "ShowZoom"));
        text.keyLabels.Add(key);
        return go;
    }

    /// <summary>A message window (WindowBase) with a text and a close button.</summary>
    static GameObject Notice(string name, string text)
    {
        WindowBase window;
        // The window passed out is a WindowBase, so Close on it is the only action.
        GameObject go = Window(name, out window);
        // The message label is never stored; its text is fixed at build time.
        Label(window.window, "Message", text);
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>The statistics: mini-game summary, abilities (each opens its games), accuracy charts of the
    /// last days, learned and mastered characters.</summary>
    public static GameObject StatisticsWindow()
    {
        WindowBase window;
        GameObject go = Window("StatisticsWindow", out window);
        GameObject body = window.window;

        // The four summary labels and the summary's RemoteDataManager all sit under "Summary".
        MiniGameMaintContral summary = Child<MiniGameMaintContral>(body, "Summary");
        summary.remoteDataManager = RemoteData(summary.gameObject);
        summary.timeLabel = Label(summary.gameObject, "Time");
        summary.accuracyLabel = Label(summary.gameObject, "Accuracy");
        summary.countLabel = Label(summary.gameObject, "Count");
        summary.recentLabel = Label(summary.gameObject, "Recent");

        MiniGameTypeStatisticsChartControl abilities = Child<MiniGameTypeStatisticsChartControl>(body, "Abilities");
        abilities.remoteDataManager = RemoteData(abilities.gameObject);
        // The ability list uses a scrolled grid under its own object.
        abilities.grid = ScrollGrid(abilities.gameObject);
        GameObject ability = StandIn.NewPrefab("Ability");
        gameTypeStatisticsItemControl abilityItem = ability.AddComponent<gameTypeStatisticsItemControl>();
        abilityItem.desLabel = Label(ability, "Name");
        abilityItem.valueShow = Bar(ability, "Value");
        abilityItem.showObj = ability.AddComponent<ShowObject>();
        // Each ability item carries a full AbilityDetailWindow prefab through its ShowObject.
        abilityItem.showObj.showPrefab = AbilityDetailWindow();
        // The detail button calls ShowDetail on the ability item.
        Button(ability, "DetailButton", abilityItem, "ShowDetail");
        abilities.itemPrefab = ability;

        // The point prefab is built once and passed to both accuracy charts below.
        ChartItemPoint point = StandIn.NewPrefab("Point").AddComponent<ChartItemPoint>();
        point.sprite = point.gameObject.AddComponent<UISprite>();
        point.valueLabel = Label(point.gameObject, "Value");
        // The point's unit is "%".
        point.unit = "%";
        DayCharacterAccuracyChartContral character = Chart<DayCharacterAccuracyChartContral>(body, "CharacterAccuracy", point);
        // The two accuracy charts fetch through requests of their own; the mastery chart uses a
        // RemoteDataManager instead.
        character.dataRequestBase = Request(character.gameObject, false);
        DayMiniGameAccuracyChartContral miniGame = Chart<DayMiniGameAccuracyChartContral>(body, "MiniGameAccuracy", point);
        miniGame.dataRequestBase = Request(miniGame.gameObject, false);
        // Mastery uses a bar item prefab instead of the point prefab.
        ChartItemPrismatical bar = StandIn.NewPrefab("Bar").AddComponent<ChartItemPrismatical>();
        bar.sprite = bar.gameObject.AddComponent<UISprite>();
        bar.valueLabel = Label(bar.gameObject, "Value");
        MasteryCharacterChartContral mastery = Chart<MasteryCharacterChartContral>(body, "Mastery", bar);
        mastery.remoteDataManager = RemoteData(mastery.gameObject);
        Button(body, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>What starts a study: the day's content request and the VIP popup.</summary>
    static StudyButtonContral Study(GameObject go, StudyButtonContral.StudyType type)
    {
        // The study controller is added to the object that is passed in, so a day item, a
        // day-content button or a holder child can each start a study.
        StudyButtonContral study = go.AddComponent<StudyButtonContral>();
        study.studyType = type;
        // The study request uses globalLoading true.
        study.dataRequestBase = Request(go, true);
        study.showVipOnly = Child<ShowObject>(go, "VipOnly");
        // Each Study call builds its own VIP notice instance.
        study.showVipOnly.showPrefab = Notice("VIPOnlyWindow", "开通会员后才能学习这一课");
        return study;
    }

    /// <summary>The course: six days a page with their stars; a day starts its study or opens its content.</summary>
    public static GameObject DayListWindow()
    {
        WindowBase window;
        GameObject go = Window("DayListWindow", out window);
        DayListWindowContral list = go.AddComponent<DayListWindowContral>();
        list.remoteDataManager = RemoteData(go);
        list.grid = Child<UIGrid>(window.window, "Grid");
        // PageBase lives on a "Pages" child, and its grid on a further child.
        list.pageBase = Child<PageBase>(window.window, "Pages");
        list.pageBase.grid = Child<UIGrid>(list.pageBase.gameObject, "Grid");
        // The page item prefab is a top-level object carrying one UIToggle.
        list.pageBase.pageItemPrefab = StandIn.NewPrefab("Page");
        list.pageBase.pageItemPrefab.AddComponent<UIToggle>();
        list.preButton = Button(window.window, "PreButton", list, "PrePage").gameObject;
        list.nextButton = Button(window.window, "NextButton", list, "NextPage").gameObject;
        Button(window.window, "CloseButton", window, "Close");

        GameObject item = StandIn.NewPrefab("DayButton");
        DayButtonContral day = item.AddComponent<DayButtonContral>();
        day.num = Label(item, "Num");
        day.hanNum = Label(item, "HanNum");
        day.background = Child<UISprite>(item, "Background");
        day.dayStar = Child<DayStarContral>(item, "Stars");
        // The star list is created here and filled with three sprites, Star1 to Star3.
        day.dayStar.starSpriteList = new System.Collections.Generic.List<UISprite>();
        for (int i = 1; i <= 3; i++)
        {
            day.dayStar.starSpriteList.Add(Child<UISprite>(day.dayStar.gameObject, "Star" + i));
        }
        day.lockObj = StandIn.NewChild(item, "Lock");
        day.showUnStudyObj = Child<ShowObject>(item, "UnStudy");
        // The not-yet and all-finished notices are separate Notice instances with fixed texts.
        day.showUnStudyObj.showPrefab = Notice("UnStudyWindow", "还没到这一课哦，先学好今天的吧");
        day.showAllStudyFinishObj = Child<ShowObject>(item, "AllFinish");
        day.showAllStudyFinishObj.showPrefab = Notice("AllStudyFinishWindow", "课程已经全部学完了");
        day.showContentObj = Child<ShowObject>(item, "Content");
        // Each day item carries its own DayContentWindow prefab.
        day.showContentObj.showPrefab = DayContentWindow();
        // A StudyButtonContral of type Card is added to each day item, next to the day controller.
        Study(item, StudyButtonContral.StudyType.Card);
        // A click on the day calls StartDayStudy on the day controller.
        item.AddComponent<UIButton>().onClick.Add(new EventDelegate(day, "StartDayStudy"));
        list.itemPrefab = item;
        return go;
    }

    /// <summary>A learned day: its title and one button for each kind of study.</summary>
    static GameObject DayContentWindow()
    {
        WindowBase window;
        GameObject go = Window("DayContentWindow", out window);
        DayContentWindowContral content = go.AddComponent<DayContentWindowContral>();
        content.title = Label(window.window, "Title");
        // Row i holds the button's object name and the method its click calls, e.g. row 3 is
        // WriteButton with StudyFollowCharacter.
        string[,] buttons = {
            { "CardButton", "StudyCharacter" }, { "AssociateButton", "StudyCharacter" }, { "SituationButton", "StudyCharacter" },
            { "WriteButton", "StudyFollowCharacter" }, { "GameButton", "StudyGame" }, { "MiniGameButton", "StudyMiniGame" } };
        // types[i] pairs with buttons row i, so i = 3 gives the Structure type to the WriteButton;
        // both arrays must stay in the same order.
        StudyButtonContral.StudyType[] types = {
            StudyButtonContral.StudyType.Card, StudyButtonContral.StudyType.Associate, StudyButtonContral.StudyType.Situation,
            StudyButtonContral.StudyType.Structure, StudyButtonContral.StudyType.Game, StudyButtonContral.StudyType.IntellectGame };
        // The loop runs over types, so buttons needs at least as many rows as types has entries.
        for (int i = 0; i < types.Length; i++)
        {
            DayContentButtonContral button = Child<DayContentButtonContral>(window.window, buttons[i, 0]);
            // Each content button gets its own StudyButtonContral with the paired type, next to
            // the DayContentButtonContral.
            Study(button.gameObject, types[i]);
            button.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(button, buttons[i, 1]));
        }
        content.showDownload = Child<ShowObject>(go, "ShowDownload");
        // The download window is nested through the content's ShowDownload.
        content.showDownload.showPrefab = DownloadCachesWindow();
        // DownWeek is called on the content controller.
        Button(window.window, "DownWeekButton", content, "DownWeek");
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>Progress: learned count, today's and mastered characters, study day, and the proficiency list.</summary>
    public static GameObject ProgressWindow()
    {
        WindowBase window;
        GameObject go = Window("ProgressWindow", out window);
        GameObject body = window.window;
        // As with Sid in the user centre, Find fetches the just-created "Learned" child so that
        // the label goes under it.
        Child<learnedShow>(body, "Learned").showLabel = Label(body.transform.Find("Learned").gameObject, "Label");
        learningShow learning = Child<learningShow>(body, "Learning");
        learning.showLabel = Label(learning.gameObject, "Label");
        // Learning and mastery each have their own RemoteDataManager; learned and study day do
        // not.
        learning.remoteDataManager = RemoteData(learning.gameObject);
        masteryCharacterShow mastery = Child<masteryCharacterShow>(body, "Mastery");
        mastery.showLabel = Label(mastery.gameObject, "Label");
        mastery.remoteDataManager = RemoteData(mastery.gameObject);
        Child<studyDayShow>(body, "StudyDay").showLabel = Label(body.transform.Find("StudyDay").gameObject, "Label");

        CharacterProficiencyContral proficiency = Child<CharacterProficiencyContral>(body, "Proficiency");
        proficiency.remoteDataManager = RemoteData(proficiency.gameObject);
        proficiency.grid = Child<UIGrid>(proficiency.gameObject, "Grid");
        proficiency.pageLabel = Label(proficiency.gameObject, "Page");
        proficiency.preButton = Button(proficiency.gameObject, "PreButton", proficiency, "PrePage").gameObject;
        proficiency.nextButton = Button(proficiency.gameObject, "NextButton", proficiency, "NextPage").gameObject;
        proficiency.toggle = Child<UIToggle>(proficiency.gameObject, "AscToggle");
        // The order toggle starts checked.
        proficiency.toggle.value = true;
        // Changing the toggle calls ChangeSort on the proficiency list.
        proficiency.toggle.onChange.Add(new EventDelegate(proficiency, "ChangeSort"));
        GameObject item = StandIn.NewPrefab("Proficiency");
        CharacterProficiencyShowItem show = item.AddComponent<CharacterProficiencyShowItem>();
        // Each proficiency item prefab carries its own RemoteDataManager.
        show.remoteDataManager = RemoteData(item);
        show.label = Label(item, "Label");
        show.slider = Child<UISlider>(item, "Slider");
        // The slider's foreground is a sprite child of it, set as foregroundWidget.
        show.slider.foregroundWidget = Child<UISprite>(show.slider.gameObject, "Foreground");
        proficiency.itemPrefab = item;
        Button(body, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>A scroll view with its scroll bar (scripts reset them after showing a text).</summary>
    static void Scroll(GameObject parent)
    {
        // The view and bar are created but not stored and not linked to each other.
        Child<UIScrollView>(parent, "ScrollView");
        Child<UIScrollBar>(parent, "ScrollBar");
    }

    /// <summary>A button that opens a URL (OpenUrl) when clicked.</summary>
    static GameObject UrlButton(GameObject parent, string name)
    {
        GameObject go = StandIn.NewChild(parent, name);
        // The collider is added explicitly next to the UIButton.
        go.AddComponent<BoxCollider>();
        Label(go, "Label", name);
        // The OpenUrl component is created inline and its Open becomes the click target.
        go.AddComponent<UIButton>().onClick.Add(new EventDelegate(go.AddComponent<OpenUrl>(), "Open"));
        return go;
    }

    /// <summary>Settings: help, contact us, caches and the version, each panel on its own.</summary>
    public static GameObject SettingWindow()
    {
        WindowBase window;
        GameObject go = Window("SettingWindow", out window);
        GameObject body = window.window;
        helpInfoContentContral help = Child<helpInfoContentContral>(body, "Help");
        // Help and contact each show a single content label fed by their own RemoteDataManager.
        help.content = Label(help.gameObject, "Content");
        help.remoteDataManager = RemoteData(help.gameObject);
        contactUsContentContral contact = Child<contactUsContentContral>(body, "ContactUs");
        contact.content = Label(contact.gameObject, "Content");
        contact.remoteDataManager = RemoteData(contact.gameObject);

        cachesContentContral caches = Child<cachesContentContral>(body, "Caches");
        caches.showObject = Child<ShowObject>(caches.gameObject, "ShowDownload");
        // This settings cache download window is a separate instance from the one in
        // DayContentWindow.
        caches.showObject.showPrefab = DownloadCachesWindow();
        Button(caches.gameObject, "WeekButton", caches, "DownWeek");
        Button(caches.gameObject, "MonthButton", caches, "DownMonth");
        // Week, month and clear call DownWeek, DownMonth and ClearDown on the caches controller.
        Button(caches.gameObject, "ClearButton", caches, "ClearDown");

        versionContentContral version = Child<versionContentContral>(body, "Version");
        version.newVersoinNum = Label(version.gameObject, "Num");
        version.newVersionDes = Label(version.gameObject, "Des");
        version.newVersionContent = Label(version.gameObject, "Content");
        // The update button is a URL button, so its click calls OpenUrl.Open.
        version.updateButton = UrlButton(version.gameObject, "UpdateButton");
        version.remoteDataManager = RemoteData(version.gameObject);
        // The version section's scroll parts are added after its labels.
        Scroll(version.gameObject);
        Button(body, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>Caching a week's or a month's resources: start, stop, the finished tip.</summary>
    static GameObject DownloadCachesWindow()
    {
        DownloadCachesWindowContral caches;
        // DownloadCachesWindowContral is the window type itself, so caches.window is the body.
        GameObject go = Window("DownloadCachesWindow", out caches);
        GameObject body = caches.window;
        caches.dataRequestBase = Request(go, true);
        caches.downLoadBase = Child<DownLoadBase>(go, "Download");
        caches.time1 = Label(body, "Time1");
        caches.time2 = Label(body, "Time2");
        // The download button calls DownOrStop; a separate stop button calls StopDownload.
        caches.downloadButton = Button(body, "DownloadButton", caches, "DownOrStop").gameObject;
        Button(body, "StopButton", caches, "StopDownload");
        // The tip is stored as its object so it can be shown or hidden.
        caches.tipLabel = Label(body, "Tip").gameObject;
        // Close is called on the caches controller, which is the window here.
        Button(body, "CloseButton", caches, "Close");
        return go;
    }

    /// <summary>A newer version: its number and changes, and the button that opens its download page.</summary>
    public static GameObject VersionDownloadWindow()
    {
        WindowBase window;
        GameObject go = Window("VersionDownloadWindow", out window);
        VersionDownloadWindowContral download = go.AddComponent<VersionDownloadWindowContral>();
        download.versionNum = Label(window.window, "Num");
        download.versionContent = Label(window.window, "Content");
        // The download button opens a URL; the "Downloading" child is an empty object kept by the
        // controller.
        download.downloadButton = UrlButton(window.window, "DownloadButton");
        download.downloadObj = StandIn.NewChild(window.window, "Downloading");
        // Scroll view and bar are added below the labels, unlinked.
        Scroll(window.window);
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>More products: pages of the publisher's other apps and goods, each opening its detail.</summary>
    public static GameObject MoreProductsWindow()
    {
        WindowBase window;
        GameObject go = Window("MoreProductsWindow", out window);
        GameObject body = window.window;
        MoreProductListControl list = go.AddComponent<MoreProductListControl>();
        // The grid lives under a "List" child so the whole list can be toggled through ListObj.
        list.ListObj = StandIn.NewChild(body, "List");
        list.grid = Child<UIGrid>(list.ListObj, "Grid");
        list.itemPrefab = ProductItem();
        // The "no products" and loading labels are stored as objects, each with fixed text.
        list.noMessageObj = Label(body, "NoMessage", "暂无产品").gameObject;
        list.loadingObj = Label(body, "Loading", "加载中").gameObject;
        list.pageBase = Child<PageBase>(body, "Pages");
        list.pageBase.grid = Child<UIGrid>(list.pageBase.gameObject, "Grid");
        // The page items are single UIToggle prefabs.
        list.pageBase.pageItemPrefab = Single<UIToggle>("PageItem");
        list.preButton = Button(body, "PreButton", list, "PrePage").gameObject;
        list.nextButton = Button(body, "NextButton", list, "NextPage").gameObject;
        Button(body, "CloseButton", window, "Close");
        return go;
    }

    static GameObject ProductItem()
    {
        GameObject go = StandIn.NewPrefab("ProductItem");
        go.AddComponent<UIWidget>();
        ProductItemControl item = go.AddComponent<ProductItemControl>();
        // The product's ResultBase sits on the item root next to its controller.
        item.result = go.AddComponent<ResultBase>();
        item.texture = Picture(go, "Cover");
        item.titleSprite = Child<UISprite>(go, "Title");
        // Two fixed colours are given, productColor and appColor, one for each kind of item.
        item.productColor = new Color(1f, 0.5f, 0f);
        item.appColor = new Color(0f, 0.6f, 1f);
        item.showDetail = Child<ShowObject>(go, "ShowDetail");
        // Each product item carries its own ProductDetailWindow prefab.
        item.showDetail.showPrefab = ProductDetailWindow();
        go.AddComponent<UIButton>().onClick.Add(new EventDelegate(item, "ShowDetail"));
        return go;
    }

    static GameObject ProductDetailWindow()
    {
        ProductDetailWindowControl detail;
        WindowBase window;
        GameObject go = Window("ProductDetailWindow", out window);
        // The detail controller is added to the root next to the WindowBase, and the ResultBase
        // goes on the body.
        detail = go.AddComponent<ProductDetailWindowControl>();
        detail.resultBase = window.window.AddComponent<ResultBase>();
        detail.iconTexture = Picture(window.window, "Icon");
        detail.detailTexture = Picture(window.window, "Detail");
        detail.button = Child<UIButton>(window.window, "Button");
        // The action button's sprite is added to the button's own object.
        detail.buttonSprite = detail.button.gameObject.AddComponent<UISprite>();
        // Pre and Next step through the products from inside the detail window.
        Button(window.window, "PreButton", detail, "Pre");
        Button(window.window, "NextButton", detail, "Next");
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>The course's characters for their write bundles: id, structure, radical, the strokes of the
    /// radical, the strokes in order.</summary>
    static readonly string[] WriteCharacters =
    {
        "1 独体结构 横 0 heng", "2 独体结构 横 0 heng,heng", "3 独体结构 横 0 heng,heng,heng", "4 独体结构 十 0,1 heng,shu",
        "5 独体结构 人 0,1 pie,na", "6 独体结构 口 0,1,2 shu,hengzhe,heng", "7 独体结构 大 0,1,2 heng,pie,na",
        "8 独体结构 大 1,2,3 heng,heng,pie,na", "9 独体结构 横 2 shu,heng,heng", "10 独体结构 横 0 heng,shu,dian",
        "11 独体结构 日 0,1,2,3 shu,hengzhe,heng,heng", "12 独体结构 月 0,1,2,3 pie,hengzhegou,heng,heng",
        "22 独体结构 山 0,1,2 shu,shuzhe,shu", "23 独体结构 水 0,1,2,3 shugou,hengpie,pie,na", "24 独体结构 火 0,1,2,3 dian,pie,pie,na",
        "25 独体结构 木 0,1,2,3 heng,shu,pie,na", "26 独体结构 土 0,1,2 heng,shu,heng", "27 独体结构 石 0,1,2,3,4 heng,pie,shu,hengzhe,heng",
        "28 独体结构 田 0,1,2,3,4 shu,hengzhe,heng,shu,heng", "29 独体结构 禾 0,1,2,3,4 pie,heng,shu,pie,dian",
        "30 独体结构 米 0,1,2,3,4,5 dian,pie,heng,shu,pie,na", "31 独体结构 手 0,1,2,3 pie,heng,heng,shugou",
        "32 上下结构 足 0,1,2,3,4,5,6 shu,hengzhe,heng,shu,heng,pie,na", "33 独体结构 心 0,1,2,3 dian,wogou,dian,dian",
        "34 独体结构 小 0,1,2 shugou,dian,dian", "35 独体结构 竖 3 shu,hengzhe,heng,shu", "36 独体结构 撇 0 pie,heng,shuti,na",
    };

    /// <summary>A write bundle's main asset: the stroke-order prefab of one character (a WriteCharacters line).
    /// Each stroke is a blank filled sprite under its own combo object; the whole character is one structure part.</summary>
    public static GameObject WriteBundle(string line)
    {
        // Parts are, in order, id, structure, radical, radical stroke indexes and stroke names.
        // For "4 独体结构 十 0,1 heng,shu", parts[3] is "0,1" and parts[4] is "heng,shu".
        string[] parts = line.Split(' ');
        // Each stroke name must be a WriteSequence.SoundType member; Enum.Parse throws
        // ArgumentException on any other name.
        WriteSequence.SoundType[] strokes = System.Array.ConvertAll(parts[4].Split(','),
            name => (WriteSequence.SoundType)System.Enum.Parse(typeof(WriteSequence.SoundType), name));
        GameObject go = StandIn.NewPrefab("write_" + parts[0]);
        go.AddComponent<AudioSource>();
        WriteSequenceWithStructrue sequence = go.AddComponent<WriteSequenceWithStructrue>();
        // The structure and radical texts must be members of those enums, or Enum.Parse throws.
        sequence.structureType = (WriteSequenceWithStructrue.StructureType)System.Enum.Parse(typeof(WriteSequenceWithStructrue.StructureType), parts[1]);
        sequence.radical = (WriteSequenceWithStructrue.Radical)System.Enum.Parse(typeof(WriteSequenceWithStructrue.Radical), parts[2]);
        // The radical indexes are parsed with int.Parse, so "0,1" gives [0, 1], and a non-number
        // throws FormatException.
        sequence.radicalList = new System.Collections.Generic.List<int>(System.Array.ConvertAll(parts[3].Split(','), int.Parse));
        // comboCounts equals the number of strokes, e.g. 2 for "heng,shu".
        sequence.comboCounts = strokes.Length;
        sequence.voice = new AudioClip { name = "voice_" + parts[0] };
        sequence.backSprite = Child<UI2DSprite>(go, "Back");
        // The back sprite and each stroke get a blank 2×2 texture.
        sequence.backSprite.mainTexture = new Texture2D(2, 2);
        WriteSequenceWithStructrue.Structure whole = new WriteSequenceWithStructrue.Structure();
        // The single Structure collects every combo index, so the whole character counts as one
        // part.
        whole.comboIndexList = new System.Collections.Generic.List<int>();
        for (int i = 0; i < strokes.Length; i++)
        {
            WriteSequenceWithStructrue.SpriteCombo combo = new WriteSequenceWithStructrue.SpriteCombo();
            // Combos are named Combo1, Combo2 and so on, one per stroke.
            combo.combo = StandIn.NewChild(go, "Combo" + (i + 1));
            UI2DSprite sprite = Child<UI2DSprite>(combo.combo, "Stroke");
            sprite.mainTexture = new Texture2D(2, 2);
            // Each stroke is drawn as a horizontal filled sprite.
            sprite.type = UIBasicSprite.Type.Filled;
            sprite.fillDirection = UIBasicSprite.FillDirection.Horizontal;
            sequence.spriteList.Add(sprite);
            // Combo i holds only stroke i, so spriteIndx [i] and sprites [sprite] match the entry
            // just added to spriteList.
            combo.spriteIndx = new System.Collections.Generic.List<int> { i };
            combo.sprites = new System.Collections.Generic.List<UI2DSprite> { sprite };
            combo.type = strokes[i];
            sequence.spriteCombos.Add(combo);
            // After the loop, "heng,shu" gives spriteList and spriteCombos of length 2 and
            // comboIndexList [0, 1].
            whole.comboIndexList.Add(i);
        }
        sequence.structureList.Add(whole);
        return go;
    }

    static PlayWriteSequence WritePanel(GameObject parent, string name, PlayWriteSequence.WritePanelType type)
    {
        PlayWriteSequence panel = Child<PlayWriteSequence>(parent, name);
        panel.panelType = type;
        // The character is placed under a "Character" child that serves as initParent.
        panel.initParent = StandIn.NewChild(panel.gameObject, "Character");
        return panel;
    }

    /// <summary>The write pad: strokes are taken inside its collider; its buttons save, read back, clear and replay.</summary>
    static Write WritePad(GameObject parent)
    {
        GameObject pad = StandIn.NewChild(parent, "Pad");
        // Strokes are taken inside a 400 × 400 box collider.
        pad.AddComponent<BoxCollider>().size = new Vector3(400, 400, 0);
        Write write = pad.AddComponent<Write>();
        // The four buttons go on the parent, not on the pad, and each calls a method of the Write
        // component.
        Button(parent, "SaveButton", write, "SaveWrite");
        Button(parent, "ReadButton", write, "ReadLastWrite");
        Button(parent, "ClearButton", write, "ClearWrite");
        Button(parent, "RewriteButton", write, "ReWrite");
        return write;
    }

    /// <summary>A label under an object that pulses (AnimBase) when the narration reaches it.</summary>
    static UILabel PulseLabel(GameObject parent, string name, out GameObject labelObj)
    {
        labelObj = StandIn.NewChild(parent, name);
        // The AnimBase goes on the holder object and the label on its child "Label".
        labelObj.AddComponent<AnimBase>();
        return Label(labelObj, "Label");
    }

    /// <summary>The structure window: the narrated character with its stroke controls on the left, the write
    /// pad (opened by the write button) on the right.</summary>
    public static GameObject CharacterStructureWindow()
    {
        GameObject go = StandIn.NewPrefab("CharacterStructureWindow");
        go.AddComponent<UIPanel>();
        CharacterStructureWindowContral window = go.AddComponent<CharacterStructureWindowContral>();
        // The out arguments can be window fields because they are fields; each holder object is
        // stored in a *LabelObj field and its label in the matching *Label field.
        window.structLabel = PulseLabel(go, "Structure", out window.structLabelObj);
        window.bushouLabel = PulseLabel(go, "Radical", out window.bushouLabelObj);
        window.bihuaLabel = PulseLabel(go, "Strokes", out window.bihuaLabelObj);
        window.requireLabel = Label(go, "Require");
        // The left panel is the show panel, with its own step controls.
        PlayWriteSequence show = WritePanel(go, "Show", PlayWriteSequence.WritePanelType.Show);
        window.leftPanel = show.gameObject;
        // The four stroke buttons each call a different method on the show panel.
        Button(show.gameObject, "NextStrokeButton", show, "PlayCombosStep");
        Button(show.gameObject, "FirstStrokeButton", show, "PlayFirstCombo");
        Button(show.gameObject, "ToEndButton", show, "PlayAllCombos");
        Button(show.gameObject, "ResetButton", show, "ResetCombos");
        PlayWriteSequence write = WritePanel(go, "Write", PlayWriteSequence.WritePanelType.Write);
        window.rightPanel = write.gameObject;
        // The write panel keeps a reference to the show panel.
        write.showPanel = show;
        write.animBase = write.gameObject.AddComponent<AnimBase>();
        write.animBase.eventReciver = write.gameObject;
        // When the write panel's animation finishes going back, DisableSelf is called on the write
        // panel's object.
        write.animBase.callWhenBackFinish = "DisableSelf";
        WritePad(write.gameObject);
        Button(write.gameObject, "CloseButton", write, "HideWirte");
        // The write button sits on the show panel but calls ShowWrite on the write panel; its
        // close button calls HideWirte.
        Button(show.gameObject, "WriteButton", write, "ShowWrite");
        return go;
    }

    /// <summary>The single writing window: the character over the write pad; it reads the character, then
    /// shows the first stroke.</summary>
    public static GameObject CharacterStructureWritePanel()
    {
        GameObject go = StandIn.NewPrefab("CharacterStructureWritePanel");
        go.AddComponent<UIPanel>();
        go.AddComponent<AudioSource>();
        // PlayWriteSequence sits on the root in Write mode, next to the window controller and a
        // pad.
        PlayWriteSequence panel = go.AddComponent<PlayWriteSequence>();
        panel.panelType = PlayWriteSequence.WritePanelType.Write;
        panel.initParent = StandIn.NewChild(go, "Character");
        CharacterStructureWritePanelContral window = go.AddComponent<CharacterStructureWritePanelContral>();
        // The window's AnimBase is on the root and is stored in its amim field.
        window.amim = go.AddComponent<AnimBase>();
        WritePad(go);
        return go;
    }

    /// <summary>The mark a found difference gets (ClickItem sizes its sprite).</summary>
    static GameObject RightMark()
    {
        GameObject go = StandIn.NewPrefab("rightMark");
        // The sprite name is set on the prefab; the summary says ClickItem sizes it.
        go.AddComponent<UISprite>().spriteName = "对";
        return go;
    }

    /// <summary>The mini-game day list: the days five a page, previous and next page.</summary>
    public static GameObject MiniGameListWindow()
    {
        WindowBase window;
        GameObject go = Window("MiniGameListWindow", out window);
        GameObject body = window.window;
        MiniGameListWindowControl list = go.AddComponent<MiniGameListWindowControl>();
        list.dataRequestBase = Request(go, true);
        list.grid = Child<UIGrid>(body, "Grid");
        list.pageBase = Child<PageBase>(body, "Pages");
        // Here the page grid is on the PageBase's own object, whereas DayListWindow uses a child
        // grid.
        list.pageBase.grid = list.pageBase.gameObject.AddComponent<UIGrid>();
        // The page item is a top-level UIToggle prefab.
        list.pageBase.pageItemPrefab = Single<UIToggle>("Page");
        list.preButton = Button(body, "PreButton", list, "PrePage").gameObject;
        list.nextButton = Button(body, "NextButton", list, "NextPage").gameObject;
        // The list's item prefab comes from MiniGameDayButton.
        list.itemPrefab = MiniGameDayButton();
        Button(body, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>A day of the list: its number on the state's background, the VIP lock; a click starts its games.</summary>
    static GameObject MiniGameDayButton()
    {
        GameObject go = StandIn.NewPrefab("Day");
        MiniGameDayButtonControl day = go.AddComponent<MiniGameDayButtonControl>();
        // The study component is added to the day root with type IntellectGame.
        Study(go, StudyButtonContral.StudyType.IntellectGame);
        day.background = go.AddComponent<UISprite>();
        day.num = Label(go, "Num");
        // Three colours are set on the day controller: unstudyColor, studyingColor and
        // studyedColor.
        day.unstudyColor = Color.grey;
        day.studyingColor = Color.red;
        day.studyedColor = Color.white;
        day.lockObj = Child<UISprite>(go, "Lock").gameObject;
        // The lock sprite's name is set after the sprite is created as a child.
        day.lockObj.GetComponent<UISprite>().spriteName = "锁";
        day.showUnStudyObj = Child<ShowObject>(go, "UnStudy");
        day.showUnStudyObj.showPrefab = Notice("UnStudyWindow", "还没有学到这一天，先学习今天的内容吧");
        day.showContentObj = Child<ShowObject>(go, "Content");
        day.showAllStudyFinishObj = Child<ShowObject>(go, "AllFinish");
        day.showAllStudyFinishObj.showPrefab = Notice("AllFinishWindow", "今天的内容都学完了");
        // The root gets a BoxCollider for clicks, and a click calls StartDayStudy.
        go.AddComponent<BoxCollider>();
        go.AddComponent<UIButton>().onClick.Add(new EventDelegate(day, "StartDayStudy"));
        return go;
    }

    // ---- The dictionary and the DIY review ----

    /// <summary>A character's proficiency: its character and a slider (CharacterProficiencyShowItem).</summary>
    static CharacterProficiencyShowItem Proficiency(GameObject go)
    {
        CharacterProficiencyShowItem show = go.AddComponent<CharacterProficiencyShowItem>();
        // The proficiency item gets its own RemoteDataManager under go.
        show.remoteDataManager = RemoteData(go);
        show.label = Label(go, "Label");
        show.slider = Child<UISlider>(go, "Slider");
        // The slider's foreground is a sprite child, set as foregroundWidget.
        show.slider.foregroundWidget = Child<UISprite>(show.slider.gameObject, "Foreground");
        return show;
    }

    /// <summary>The common-character dictionary: fifteen characters a page, the page label and arrows, the
    /// learning-state editor (VIP only); a character opens its content window.</summary>
    public static GameObject DictWindow()
    {
        WindowBase window;
        GameObject go = Window("DictWindow", out window);
        DictWindowContral dict = go.AddComponent<DictWindowContral>();
        dict.remoteDataManager = RemoteData(go);
        dict.grid = Child<UIGrid>(window.window, "Grid");
        dict.nowPageLabel = Label(window.window, "Page");
        dict.preButton = Button(window.window, "PreButton", dict, "PrePage").gameObject;
        dict.nextButton = Button(window.window, "NextButton", dict, "NextPage").gameObject;
        dict.showVIPOnly = Child<ShowObject>(go, "VipOnly");
        // The dictionary's VIP notice is its own instance, with fixed text.
        dict.showVIPOnly.showPrefab = Notice("VIPOnlyWindow", "开通会员后才能使用");
        dict.configWindowShow = Child<ShowObject>(go, "Config");
        // The config window is nested through a ShowObject and opened through ShowConfigWindow.
        dict.configWindowShow.showPrefab = DictConfigWindow();
        Button(window.window, "ConfigButton", dict, "ShowConfigWindow");
        Button(window.window, "CloseButton", window, "Close");

        GameObject item = StandIn.NewPrefab("DictCharacterButton");
        DictCharacterButtonContral button = item.AddComponent<DictCharacterButtonContral>();
        button.background = Child<UISprite>(item, "Background");
        button.label = Label(item, "Label");
        button.spellLabel = Label(item, "Spell");
        button.lockObj = StandIn.NewChild(item, "Lock");
        // Each character item has a request (globalLoading true) and a downloader on its root.
        button.dataRequestBase = Request(item, true);
        button.downloadBase = item.AddComponent<DownLoadBase>();
        button.showObject = Child<ShowObject>(item, "Content");
        // Each character item carries its own content window prefab.
        button.showObject.showPrefab = DictCharacterContentWindow();
        button.showUnStudyObject = Child<ShowObject>(item, "UnStudy");
        // Characters not yet studied show a separate notice.
        button.showUnStudyObject.showPrefab = Notice("UnStudyCharacterWindow", "还没学到这个字哦");
        item.AddComponent<UIButton>().onClick.Add(new EventDelegate(button, "ShowCharacter"));
        dict.itemPrefab = item;
        return go;
    }

    /// <summary>A character's content: its proficiency and the card, associate, situation and structure tabs
    /// (radio toggles; each shows its window in Content).</summary>
    static GameObject DictCharacterContentWindow()
    {
        WindowBase window;
        GameObject go = Window("DictCharacterContentWindow", out window);
        DictCharacterContentWindowContral content = go.AddComponent<DictCharacterContentWindowContral>();
        // The window's starting type is Card.
        content.type = DictCharacterContentButtonBase.ContentType.Card;
        content.proficiencyItem = Proficiency(StandIn.NewChild(window.window, "Proficiency"));
        GameObject tabs = Child<UIGrid>(window.window, "Tabs").gameObject;
        GameObject area = StandIn.NewChild(window.window, "Content");
        // One VIP notice is built here and shared by all four tabs.
        GameObject vip = Notice("VIPOnlyWindow", "开通会员后才能查看");
        // The order matters: index i pairs windows[i] with (ContentType)i, so this array must
        // follow the enum's order.
        GameObject[] windows = { CardWindow(), AssociateWindow(), SituationWindow(), CharacterStructureWritePanel() };
        for (int i = 0; i < windows.Length; i++)
        {
            DictCharacterContentButtonBase.ContentType type = (DictCharacterContentButtonBase.ContentType)i;
            // The tab's name is the enum member's name followed by "Tab".
            DictCharacterContentButtonBase tab = Child<DictCharacterContentButtonBase>(tabs, type + "Tab");
            tab.contentType = type;
            tab.downloadBase = tab.gameObject.AddComponent<DownLoadBase>();
            tab.toggle = tab.gameObject.AddComponent<UIToggle>();
            // All tabs share group 41, so checking one unchecks the others.
            tab.toggle.group = 41;
            // Any change of a tab's toggle calls StateChange on that tab.
            tab.toggle.onChange.Add(new EventDelegate(tab, "StateChange"));
            tab.showObject = Child<ShowObject>(tab.gameObject, "Show");
            tab.showObject.showPrefab = windows[i];
            // Each tab shows its window under the shared "Content" area.
            tab.showObject.parentObj = area;
            tab.showVIPOnly = Child<ShowObject>(tab.gameObject, "VipOnly");
            tab.showVIPOnly.showPrefab = vip;
        }
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>The learning-state editor: a click cycles a character's state, submit saves the changes.</summary>
    static GameObject DictConfigWindow()
    {
        WindowBase window;
        GameObject go = Window("DictConfigWindow", out window);
        DictConfigWindowContral config = go.AddComponent<DictConfigWindowContral>();
        config.remoteDataManager = RemoteData(go);
        config.dataRequestBase = Request(go, true);
        config.grid = Child<UIGrid>(window.window, "Grid");
        config.nowPageLabel = Label(window.window, "Page");
        config.preButton = Button(window.window, "PreButton", config, "PrePage").gameObject;
        config.nextButton = Button(window.window, "NextButton", config, "NextPage").gameObject;
        // The submit button calls the method named "Sumbit" on the config controller.
        Button(window.window, "SubmitButton", config, "Sumbit");
        Button(window.window, "CloseButton", window, "Close");

        GameObject item = StandIn.NewPrefab("DictCharacterConfigButton");
        DictCharacterConfigButtonContral button = item.AddComponent<DictCharacterConfigButtonContral>();
        button.background = Child<UISprite>(item, "Background");
        button.label = Label(item, "Label");
        // A click calls ChangeState on the character button.
        item.AddComponent<UIButton>().onClick.Add(new EventDelegate(button, "ChangeState"));
        config.itemPrefab = item;
        return go;
    }

    /// <summary>The DIY review: learned characters by proficiency (order toggle, ten a page); a click moves one to
    /// the review list (ten at most) and back; start studies the chosen ones.</summary>
    public static GameObject DIYReviewWindow()
    {
        WindowBase window;
        GameObject go = Window("DIYReviewWindow", out window);
        DIYReviewWindowContral review = go.AddComponent<DIYReviewWindowContral>();
        review.remoteDataManager = RemoteData(go);
        review.grid = Child<UIGrid>(window.window, "Grid");
        review.toReviewGrid = Child<UIGrid>(window.window, "ReviewGrid");
        review.toggle = Child<UIToggle>(window.window, "AscToggle");
        // Changing the order toggle calls ChangeSort on the review controller.
        review.toggle.onChange.Add(new EventDelegate(review, "ChangeSort"));
        review.preButton = Button(window.window, "PreButton", review, "PrePage").gameObject;
        review.nextButton = Button(window.window, "NextButton", review, "NextPage").gameObject;
        UIButton start = Button(window.window, "StartButton", review, "StartReview");
        // The start button also gets a UISprite and a BoxCollider on its own object.
        review.startButtonSprite = start.gameObject.AddComponent<UISprite>();
        start.gameObject.AddComponent<BoxCollider>();
        // The review starts through a StudyButtonContral of type Card on a "Study" child of the
        // root.
        review.studyButtonContral = Study(StandIn.NewChild(go, "Study"), StudyButtonContral.StudyType.Card);
        Button(window.window, "ClearButton", review, "Clear");
        Button(window.window, "CloseButton", window, "Close");

        GameObject learned = StandIn.NewPrefab("LearnedCharacter");
        // Proficiency adds its components to the learned prefab root and returns the show item, so
        // the click calls Send on that item.
        learned.AddComponent<UIButton>().onClick.Add(new EventDelegate(Proficiency(learned), "Send"));
        review.learnedItemPrefab = learned;
        GameObject chosen = StandIn.NewPrefab("ReviewCharacter");
        // The chosen character uses CharacterShowOnly, which has a label and its own
        // RemoteDataManager but no slider.
        CharacterShowOnly show = chosen.AddComponent<CharacterShowOnly>();
        show.label = Label(chosen, "Label");
        show.remoteDataManager = RemoteData(chosen);
        // Clicking a chosen character also calls Send on its own show component.
        chosen.AddComponent<UIButton>().onClick.Add(new EventDelegate(show, "Send"));
        review.toReviewItemPrefab = chosen;
        return go;
    }
}
