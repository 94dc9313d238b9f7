// Host example: the prefab assets that Unity's editor would hold (components and inspector wiring
// the scripts expect), registered under their Resources paths. Tests reuse these builders.
using UnityEngine;

public static class GamePrefabs
{
    public const string GlobalPath = "Prefabs/GlobalPrefabs/";

    public static void RegisterAll()
    {
        Register(GlobalPath + "MoreProductsManager", MoreProductsManager());
        Register(GlobalPath + "MuteAudioSourceManager", Single<MuteAudioSourceManager>("MuteAudioSourceManager"));
        Register(GlobalPath + "ScenesManager", Single<ScenesManager>("ScenesManager"));
        Register(GlobalPath + "DBManager", DBManager());
        Register(GlobalPath + "AssetBundleManager", Single<AssetBundleManager>("AssetBundleManager"));
        Register(GlobalPath + "MessageCenter", MessageCenter());
        Register(GlobalPath + "MissionManager", MissionManager());
        Register(GlobalPath + "StudentStatisticsManager", StudentStatisticsManager());
        Register(GlobalPath + "ExternalInterface", Single<ExternalInterface>("ExternalInterface"));
        Register(GlobalPath + "TimeCenter", StandIn.NewPrefab("TimeCenter"));
        Register(GlobalPath + "StudentInfoManager", StudentInfoManager());
        Register(GlobalPath + "LoadingObj", LoadingObj());
        Register(GlobalPath + "AdvertisementManager", AdvertisementManager());
        Register("Prefabs/Windows/LoadingScence", LoadingScence());
        Register("Prefabs/Windows/ConfirmWindow", ConfirmWindow<ConfirmWindow>("ConfirmWindow", true));
        Register("Prefabs/Windows/PressToConfirmWindow", PressToConfirmWindow());
    }

    static void Register(string path, GameObject prefab)
    {
        StandIn.RegisterPrefab(path, prefab);
    }

    static GameObject Single<T>(string name) where T : Component
    {
        GameObject go = StandIn.NewPrefab(name);
        go.AddComponent<T>();
        return go;
    }

    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        return StandIn.NewChild(parent, name).AddComponent<T>();
    }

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
        Child<UILabel>(button.gameObject, "Label").text = name;
        button.onClick.Add(new EventDelegate(target, method));
        return button;
    }

    /// <summary>A request object on its own child, as DataRequestBase.Stop toggles its object.</summary>
    public static DataRequestBase Request(GameObject parent, bool globalLoading)
    {
        DataRequestBase request = Child<DataRequestBase>(parent, "DataRequest");
        request.isGlobalLoading = globalLoading;
        return request;
    }

    public static RemoteDataManager RemoteData(GameObject parent)
    {
        RemoteDataManager remote = Child<RemoteDataManager>(parent, "RemoteDataManager");
        remote.dataRequestAPIImp = Request(remote.gameObject, false);
        return remote;
    }

    static GameObject MoreProductsManager()
    {
        GameObject go = StandIn.NewPrefab("MoreProductsManager");
        go.AddComponent<MoreProductsManager>().dataRequestBase = Request(go, false);
        return go;
    }

    static GameObject DBManager()
    {
        GameObject go = StandIn.NewPrefab("DBManager");
        go.AddComponent<SimpleSQL.SimpleSQLManager>();
        DBManager db = go.AddComponent<DBManager>();
        GameObject old = StandIn.NewChild(go, "OldDbManager");
        old.AddComponent<SimpleSQL.SimpleSQLManager>().databaseFile = "old.db";
        db.oldDbManager = old.AddComponent<OldDbManager>();
        db.oldDbManager.dbManager = db;
        return go;
    }

    static GameObject MessageCenter()
    {
        GameObject go = StandIn.NewPrefab("MessageCenter");
        MessageCenter center = go.AddComponent<MessageCenter>();
        center.stringMessageGrid = Child<UIGrid>(go, "Grid");
        GameObject item = StandIn.NewPrefab("StringMessage");
        item.AddComponent<UIWidget>();
        StringMessageContral toast = item.AddComponent<StringMessageContral>();
        toast.background = Child<UISprite>(item, "Background");
        toast.content = Child<UILabel>(item, "Content");
        center.stringMessagePrefab = item;
        return go;
    }

    static GameObject MissionManager()
    {
        GameObject go = StandIn.NewPrefab("MissionManager");
        go.AddComponent<MissionManager>().dataRequestAPIImp = Request(go, false);
        return go;
    }

    static GameObject StudentStatisticsManager()
    {
        GameObject go = StandIn.NewPrefab("StudentStatisticsManager");
        StudentStatisticsManager manager = go.AddComponent<StudentStatisticsManager>();
        manager.dataRequestAPIImp = Request(go, false);
        manager.remoteDataManager = RemoteData(go);
        return go;
    }

    static GameObject StudentInfoManager()
    {
        GameObject go = StandIn.NewPrefab("StudentInfoManager");
        StudentInfoManager manager = go.AddComponent<StudentInfoManager>();
        manager.dataRequestAPIImp = Request(go, false);
        manager.remoteDataManager = RemoteData(go);
        manager.loginWindow = LoginWindow();
        return go;
    }

    /// <summary>Window frame of WindowBase: a background and the window body.</summary>
    static GameObject Window<T>(string name, out T window) where T : WindowBase
    {
        GameObject go = StandIn.NewPrefab(name);
        go.AddComponent<UIPanel>();
        window = go.AddComponent<T>();
        window.background = Child<UISprite>(go, "Background").gameObject;
        window.window = Child<UIWidget>(go, "Window").gameObject;
        return go;
    }

    static FieldBase Field(FormBase form, string name, bool isNeed)
    {
        FieldBase field = Child<FieldBase>(form.gameObject, name);
        field.isNeed = isNeed;
        field.input = field.gameObject.AddComponent<UIInput>();
        field.tipsLabel = Label(field.gameObject, "Tips");
        return field;
    }

    public static GameObject LoginWindow()
    {
        LoginWindowContral login;
        GameObject go = Window("LoginWindow", out login);
        GameObject body = login.window;
        login.dataRequestAPIImp = Request(go, true);
        login.form = Child<FormBase>(body, "Form");
        login.formObj = login.form.gameObject;
        login.sid = Field(login.form, "Sid", true).input;
        login.password = Field(login.form, "Password", true).input;
        Button(login.formObj, "LoginButton", login, "Login");
        Button(login.formObj, "RegisterButton", login, "AutoRegister");
        login.registerBackObj = StandIn.NewChild(body, "RegisterBack");
        login.sidLabel = Label(login.registerBackObj, "SidLabel");
        login.passwordLabel = Label(login.registerBackObj, "PasswordLabel");
        PasswordCheck check = Child<PasswordCheck>(login.registerBackObj, "PasswordHint");
        check.disableObject = Label(check.gameObject, "Hint", "这是初始密码，请登录后尽快修改密码").gameObject;
        login.registerBackObj.SetActive(false);
        Button(login.registerBackObj, "OkButton", login, "Close");
        login.errorTipLabel = Label(body, "ErrorTip");
        Button(body, "CloseButton", login, "Close");
        return go;
    }

    static GameObject LoadingObj()
    {
        GameObject go = StandIn.NewPrefab("LoadingObj");
        go.AddComponent<UIPanel>();
        LoadingObjContral loading = go.AddComponent<LoadingObjContral>();
        loading.isGlobal = true;
        loading.slider = Child<UISlider>(go, "Slider");
        loading.processText = Label(go, "ProcessText");
        loading.processPercent = Label(go, "ProcessPercent");
        loading.car = StandIn.NewChild(go, "Car");
        loading.car.AddComponent<Rigidbody2D>();
        loading.car.AddComponent<PolygonCollider2D>();
        Child<BoxCollider2D>(go, "Ground");
        Button(go, "CancelButton", loading, "Close");
        return go;
    }

    static GameObject AdvertisementManager()
    {
        GameObject go = StandIn.NewPrefab("AdvertisementManager");
        go.AddComponent<UIRoot>();
        go.AddComponent<UIPanel>();
        AdvertisementManager ad = go.AddComponent<AdvertisementManager>();
        ad.dataRequestBase = Request(go, false);
        ad.downLoadBase = Child<DownLoadBase>(go, "IconDownload");
        ad.detailDownLoadBase = Child<DownLoadBase>(go, "DetailDownload");
        ad.iconObj = StandIn.NewChild(go, "Icon");
        ad.iconObj.AddComponent<UIAnchor>();
        ad.iconSprite = ad.iconObj.AddComponent<UITexture>();
        ad.iconObj.AddComponent<UIButton>().onClick.Add(new EventDelegate(ad, "ShowAdvertisementDetail"));
        ad.detailObj = StandIn.NewChild(go, "Detail");
        ad.detailSprite = Child<UITexture>(ad.detailObj, "Image");
        ad.detailSprite.gameObject.AddComponent<BoxCollider>();
        OpenUrl open = ad.detailSprite.gameObject.AddComponent<OpenUrl>();
        ad.detailSprite.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(open, "Open"));
        Button(ad.detailObj, "CloseButton", ad, "HideAdvertisementDetail");
        ad.iconObj.SetActive(false);
        ad.detailObj.SetActive(false);
        return go;
    }

    static GameObject LoadingScence()
    {
        GameObject go = StandIn.NewPrefab("LoadingScence");
        go.AddComponent<UIPanel>();
        go.AddComponent<ViewBase>();
        ChangeLoadingValue value = Child<ChangeLoadingValue>(go, "Progress");
        value.slider = value.gameObject.AddComponent<UISlider>();
        value.label = Label(value.gameObject, "Percent");
        return go;
    }

    static GameObject ConfirmWindow<T>(string name, bool confirmButton) where T : ConfirmWindow
    {
        T confirm;
        GameObject go = Window(name, out confirm);
        confirm.messageLabel = Label(confirm.window, "Message");
        if (confirmButton)
        {
            Button(confirm.window, "ConfirmButton", confirm, "Confirm");
        }
        Button(confirm.window, "CancelButton", confirm, "Close");
        return go;
    }

    /// <summary>Parental gate: the hold button reports press and release to PressToConfirm.</summary>
    static GameObject PressToConfirmWindow()
    {
        GameObject go = ConfirmWindow<PressToConfirm>("PressToConfirmWindow", false);
        PressToConfirm confirm = go.GetComponent<PressToConfirm>();
        UIEventTrigger hold = Child<UIEventTrigger>(confirm.window, "HoldButton");
        hold.onPress.Add(new EventDelegate(confirm, "OnPress"));
        hold.onRelease.Add(new EventDelegate(confirm, "OnRelease"));
        return go;
    }

    /// <summary>A text field of a form that also shows the property of the same name (ResultBase).</summary>
    static FieldBase TextField<T>(GameObject form, string name, bool isNeed) where T : FieldBase
    {
        FieldBase field = Child<T>(form, name);
        field.isNeed = isNeed;
        field.input = field.gameObject.AddComponent<UIInput>();
        field.tipsLabel = Label(field.gameObject, "Tips");
        field.gameObject.AddComponent<FieldValueBase>();
        return field;
    }

    /// <summary>A radio field whose value is the name of the checked toggle.</summary>
    static FieldBase ToggleField(GameObject form, string name, int group, params string[] values)
    {
        FieldBase field = Child<FieldBase>(form, name);
        field.type = FieldBase.FieldType.CheckBox;
        FieldValueBase shown = field.gameObject.AddComponent<FieldValueBase>();
        shown.valueToggles = new UIToggle[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            shown.valueToggles[i] = Child<UIToggle>(field.gameObject, values[i]);
            shown.valueToggles[i].group = group;
        }
        return field;
    }

    static T Content<T>(GameObject parent, string name) where T : GlobalBase
    {
        GameObject go = StandIn.NewChild(parent, name);
        go.AddComponent<FormBase>();
        T content = go.AddComponent<T>();
        content.GetType().GetField("form").SetValue(content, go.GetComponent<FormBase>());
        content.GetType().GetField("dataRequestBase").SetValue(content, Request(go, true));
        Button(go, "SubmitButton", content, "Submit");
        return content;
    }

    /// <summary>The personal centre: sid, VIP period, switch and log out, profile, password, settings, feedback.</summary>
    public static GameObject UserCenterWindow()
    {
        WindowBase window;
        GameObject go = Window("UserCenterWindow", out window);
        GameObject body = window.window;
        Child<ShowSidContral>(body, "Sid").label = Label(body.transform.Find("Sid").gameObject, "Label");
        VIPTime vip = Child<VIPTime>(body, "VIP");
        vip.des = StandIn.NewChild(vip.gameObject, "Des");
        vip.vipTime = Label(vip.des, "Time");
        vip.checkUpdte = true;

        LoginStudentContral account = Child<LoginStudentContral>(body, "Account");
        account.showConfirm = Child<ShowObject>(account.gameObject, "Confirm");
        account.showConfirm.showPrefab = ConfirmWindow<ConfirmWindow>("ConfirmWindow", true);
        Button(account.gameObject, "SwitchButton", account, "ChangeStudent");
        Button(account.gameObject, "LogoutButton", account, "LogoutConfirm");

        baseInfoContentContral baseInfo = Content<baseInfoContentContral>(body, "BaseInfo");
        baseInfo.resultBase = baseInfo.gameObject.AddComponent<ResultBase>();
        TextField<FieldBase>(baseInfo.gameObject, "Name", true);
        ToggleField(baseInfo.gameObject, "Sex", 31, "M", "F");
        TextField<FieldBase>(baseInfo.gameObject, "Contact", false);

        setPasswordContentContral password = Content<setPasswordContentContral>(body, "Password");
        PasswordFieldBase old = (PasswordFieldBase)TextField<PasswordFieldBase>(password.gameObject, "OldPassword", true);
        old.passwordType = PasswordFieldBase.PasswordType.OldPassword;
        PasswordFieldBase repeat = (PasswordFieldBase)TextField<PasswordFieldBase>(password.gameObject, "RepeatPassword", true);
        repeat.passwordType = PasswordFieldBase.PasswordType.RepeatPassword;
        repeat.compareField = TextField<PasswordFieldBase>(password.gameObject, "NewPassword", true);

        studyConfigContentContral config = Content<studyConfigContentContral>(body, "StudyConfig");
        config.resultBase = config.gameObject.AddComponent<ResultBase>();
        TextField<FieldBase>(config.gameObject, "StudyNum", true);
        TextField<FieldBase>(config.gameObject, "StudyTime", true);
        ToggleField(config.gameObject, "HasTips", 32, "1", "0");

        feedBackContentContral feedBack = Content<feedBackContentContral>(body, "FeedBack");
        TextField<FieldBase>(feedBack.gameObject, "Content", true);
        TextField<FieldBase>(feedBack.gameObject, "Contact", false);
        Button(body, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>A scroll view with its scroll bar (scripts reset them after showing a text).</summary>
    static void Scroll(GameObject parent)
    {
        Child<UIScrollView>(parent, "ScrollView");
        Child<UIScrollBar>(parent, "ScrollBar");
    }

    /// <summary>A button that opens a URL (OpenUrl) when clicked.</summary>
    static GameObject UrlButton(GameObject parent, string name)
    {
        GameObject go = StandIn.NewChild(parent, name);
        go.AddComponent<BoxCollider>();
        Label(go, "Label", name);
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
        help.content = Label(help.gameObject, "Content");
        help.remoteDataManager = RemoteData(help.gameObject);
        contactUsContentContral contact = Child<contactUsContentContral>(body, "ContactUs");
        contact.content = Label(contact.gameObject, "Content");
        contact.remoteDataManager = RemoteData(contact.gameObject);

        cachesContentContral caches = Child<cachesContentContral>(body, "Caches");
        caches.showObject = Child<ShowObject>(caches.gameObject, "ShowDownload");
        caches.showObject.showPrefab = DownloadCachesWindow();
        Button(caches.gameObject, "WeekButton", caches, "DownWeek");
        Button(caches.gameObject, "MonthButton", caches, "DownMonth");
        Button(caches.gameObject, "ClearButton", caches, "ClearDown");

        versionContentContral version = Child<versionContentContral>(body, "Version");
        version.newVersoinNum = Label(version.gameObject, "Num");
        version.newVersionDes = Label(version.gameObject, "Des");
        version.newVersionContent = Label(version.gameObject, "Content");
        version.updateButton = UrlButton(version.gameObject, "UpdateButton");
        version.remoteDataManager = RemoteData(version.gameObject);
        Scroll(version.gameObject);
        Button(body, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>Caching a week's or a month's resources: start, stop, the finished tip.</summary>
    static GameObject DownloadCachesWindow()
    {
        DownloadCachesWindowContral caches;
        GameObject go = Window("DownloadCachesWindow", out caches);
        GameObject body = caches.window;
        caches.dataRequestBase = Request(go, true);
        caches.downLoadBase = Child<DownLoadBase>(go, "Download");
        caches.time1 = Label(body, "Time1");
        caches.time2 = Label(body, "Time2");
        caches.downloadButton = Button(body, "DownloadButton", caches, "DownOrStop").gameObject;
        Button(body, "StopButton", caches, "StopDownload");
        caches.tipLabel = Label(body, "Tip").gameObject;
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
        download.downloadButton = UrlButton(window.window, "DownloadButton");
        download.downloadObj = StandIn.NewChild(window.window, "Downloading");
        Scroll(window.window);
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>A picture from a URL (DownloadTextureAndSave on a UITexture).</summary>
    static DownloadTextureAndSave Picture(GameObject parent, string name)
    {
        DownloadTextureAndSave picture = Child<DownloadTextureAndSave>(parent, name);
        picture.uiTexture = picture.gameObject.AddComponent<UITexture>();
        return picture;
    }

    /// <summary>More products: pages of the publisher's other apps and goods, each opening its detail.</summary>
    public static GameObject MoreProductsWindow()
    {
        WindowBase window;
        GameObject go = Window("MoreProductsWindow", out window);
        GameObject body = window.window;
        MoreProductListControl list = go.AddComponent<MoreProductListControl>();
        list.ListObj = StandIn.NewChild(body, "List");
        list.grid = Child<UIGrid>(list.ListObj, "Grid");
        list.itemPrefab = ProductItem();
        list.noMessageObj = Label(body, "NoMessage", "暂无产品").gameObject;
        list.loadingObj = Label(body, "Loading", "加载中").gameObject;
        list.pageBase = Child<PageBase>(body, "Pages");
        list.pageBase.grid = Child<UIGrid>(list.pageBase.gameObject, "Grid");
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
        item.result = go.AddComponent<ResultBase>();
        item.texture = Picture(go, "Cover");
        item.titleSprite = Child<UISprite>(go, "Title");
        item.productColor = new Color(1f, 0.5f, 0f);
        item.appColor = new Color(0f, 0.6f, 1f);
        item.showDetail = Child<ShowObject>(go, "ShowDetail");
        item.showDetail.showPrefab = ProductDetailWindow();
        go.AddComponent<UIButton>().onClick.Add(new EventDelegate(item, "ShowDetail"));
        return go;
    }

    static GameObject ProductDetailWindow()
    {
        ProductDetailWindowControl detail;
        WindowBase window;
        GameObject go = Window("ProductDetailWindow", out window);
        detail = go.AddComponent<ProductDetailWindowControl>();
        detail.resultBase = window.window.AddComponent<ResultBase>();
        detail.iconTexture = Picture(window.window, "Icon");
        detail.detailTexture = Picture(window.window, "Detail");
        detail.button = Child<UIButton>(window.window, "Button");
        detail.buttonSprite = detail.button.gameObject.AddComponent<UISprite>();
        Button(window.window, "PreButton", detail, "Pre");
        Button(window.window, "NextButton", detail, "Next");
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }
}
