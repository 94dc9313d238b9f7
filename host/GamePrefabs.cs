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

    static RemoteDataManager RemoteData(GameObject parent)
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
        ad.detailSprite.gameObject.AddComponent<OpenUrl>();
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
}
