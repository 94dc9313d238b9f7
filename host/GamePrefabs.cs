// Host example: the prefab assets that Unity's editor would hold (components and inspector wiring
// the scripts expect), registered under their Resources paths. Tests reuse these builders.
using System.Collections.Generic;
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
        Register("Prefabs/Windows/AnswerToConfirm", AnswerToConfirmWindow());
        Register("Prefabs/Windows/DialogWindow/VIPOnlyWindow", VIPOnlyWindow());
        for (int i = 1; i <= 7; i++)
        {
            // the product details that the server replacement names (engine content: a plain object each)
            GameObject content = StandIn.NewPrefab("GoodContent" + i);
            Label(content, "Text", "商品详情");
            StandIn.RegisterBundle("http://" + GlobalStaticParameter.GLOBAL_LOGINSERVERIP + "/files/good_" + i + ".unity3d", content);
        }
        RegisterPoemBundles();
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
        Orders(body);
        ShowObject address = Child<ShowObject>(body, "AddressButton");
        address.showPrefab = ExpressAddressWindow();
        Label(address.gameObject, "Label", "收货地址");
        address.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(address, "ShowNoRet"));
        Button(body, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>Parental gate on desktops: a sum to answer.</summary>
    static GameObject AnswerToConfirmWindow()
    {
        GameObject go = ConfirmWindow<AnswerToConfirm>("AnswerToConfirm", false);
        AnswerToConfirm answer = go.GetComponent<AnswerToConfirm>();
        answer.questionLabel = Label(answer.window, "Question");
        answer.answerInput = Child<UIInput>(answer.window, "Answer");
        answer.tipsLabel = Label(answer.window, "Tips");
        Button(answer.window, "ConfirmButton", answer, "CheckAnswer");
        return go;
    }

    static GameObject VIPOnlyWindow()
    {
        WindowBase window;
        GameObject go = Window("VIPOnlyWindow", out window);
        Label(window.window, "Message", "此功能仅限VIP会员使用");
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>A label that shows the property of the same name (ResultBase).</summary>
    static FieldValueBase ValueField(GameObject parent, string name, string preUnit = null)
    {
        FieldValueBase field = Child<FieldValueBase>(parent, name);
        field.valueLabel = field.gameObject.AddComponent<UILabel>();
        field.showUnit = preUnit != null;
        field.preUnit = preUnit;
        return field;
    }

    static DownloadTextureAndSave Picture(GameObject parent, string name)
    {
        DownloadTextureAndSave picture = Child<DownloadTextureAndSave>(parent, name);
        picture.uiTexture = picture.gameObject.AddComponent<UITexture>();
        return picture;
    }

    /// <summary>The store: six products a page; a product opens its detail.</summary>
    public static GameObject GoodListWindow()
    {
        WindowBase window;
        GameObject go = Window("GoodListWindow", out window);
        GoodListWindowContral list = go.AddComponent<GoodListWindowContral>();
        list.remoteDataManager = RemoteData(go);
        list.grid = Child<UIGrid>(window.window, "Grid");
        list.nowPageLabel = Label(window.window, "Page");
        list.preButton = Button(window.window, "PreButton", list, "PrePage").gameObject;
        list.nextButton = Button(window.window, "NextButton", list, "NextPage").gameObject;
        Button(window.window, "CloseButton", window, "Close");

        GameObject item = StandIn.NewPrefab("GoodItem");
        GoodItemContral good = item.AddComponent<GoodItemContral>();
        good.result = item.AddComponent<ResultBase>();
        ValueField(item, "Title");
        ValueField(item, "Price", "￥");
        good.vipPrice = ValueField(item, "VipPrice", "VIP￥").gameObject;
        good.isHot = Label(item, "IsHot", "热卖").gameObject;
        good.texture = Picture(item, "Cover");
        good.showDetail = Child<ShowObject>(item, "Detail");
        good.showDetail.showPrefab = GoodDetailWindow();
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
        detail.goodResult = Child<ResultBase>(body, "Good");
        GameObject good = detail.goodResult.gameObject;
        ValueField(good, "Title");
        ValueField(good, "Des");
        ValueField(good, "Price", "￥");
        detail.vipPrice = ValueField(good, "VipPrice", "VIP￥").gameObject;
        detail.vipInfo = StandIn.NewChild(body, "VIPInfo");
        detail.serviceResult = detail.vipInfo.AddComponent<ResultBase>();
        Label(detail.vipInfo, "Label", "您的VIP会员有效期至");
        ValueField(detail.vipInfo, "EndTime").isDate = true;
        detail.texture = Picture(body, "Cover");
        detail.scrollBox = Child<ScrollBoxWindowContral>(body, "ScrollBox");
        detail.scrollBox.scrollView = detail.scrollBox.gameObject.AddComponent<UIScrollView>();
        detail.dataRequestBase = Request(go, true);
        detail.downLoadBase = Child<DownLoadBase>(go, "Download");
        detail.paySelectShow = Child<ShowObject>(go, "PaySelect");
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
        pay.pcPayObject = StandIn.NewChild(window.window, "PC");
        Button(pay.pcPayObject, "WebPayButton", pay, "PayWithPCWeb");
        Button(pay.pcPayObject, "BankPayButton", pay, "PayWithPCBankWeb");
        pay.showExpressWindow = Child<ShowObject>(go, "ExpressAddress");
        pay.showExpressWindow.showPrefab = ExpressAddressWindow();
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
        express.resultBase = express.form.gameObject.AddComponent<ResultBase>();
        TextField<FieldBase>(express.form.gameObject, "Contact", true);
        TextField<FieldBase>(express.form.gameObject, "Phone", true);
        TextField<FieldBase>(express.form.gameObject, "Address", true);
        TextField<FieldBase>(express.form.gameObject, "PostCode", false);
        express.submitButton = Button(window.window, "SubmitButton", express, "Submit");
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
        go.AddComponent<SendMessageObject>().method = "ShowContent";
        vip.remoteDataManager = RemoteData(go);
        vip.content = Label(window.window, "Content", "开通VIP会员，全部课程随意学");
        vip.priceLabel = Label(window.window, "Price");
        vip.paySelectShow = Child<ShowObject>(go, "PaySelect");
        vip.paySelectShow.showPrefab = PaySelectWindow();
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
        ValueField(parent, "CreateTime").isDate = true;
        FieldValueBase state = ValueField(parent, "State");
        state.tranceShow = true;
        state.stringTranList = new List<string> { "0", "1" };
        state.stringShowList = new List<string> { "未付款", "已付款" };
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
        orders.resultBase = orders.gameObject.AddComponent<ResultBase>();
        orders.dataRequestBase = Request(orders.gameObject, true);
        ListFieldBase list = Child<ListFieldBase>(orders.gameObject, "OrderRecordList");
        list.grid = Child<UIGrid>(list.gameObject, "Grid");
        list.item = StandIn.NewPrefab("OrderItem");
        list.item.AddComponent<UIEventTrigger>();
        ResultBase item = list.item.AddComponent<ResultBase>();
        OrderFields(list.item, false);
        WindowBase window;
        item.detailWindowPrefab = Window("OrderDetailWindow", out window);
        item.detailWindowPrefab.AddComponent<ResultBase>();
        OrderFields(window.window, true);
        Button(window.window, "CloseButton", window, "Close");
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
        for (int i = 0; i < PoemTexts.Length; i++)
        {
            GameObject content = StandIn.NewPrefab("PoemContent" + (i + 1));
            content.AddComponent<AudioSource>().clip = Resources.Load("Sound/Poem/" + (i + 1)) as AudioClip;
            content.AddComponent<TextReadContral>();
            for (int c = 0; c < PoemTexts[i].Length; c++)
            {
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
        poems.grid = Child<UIGrid>(window.window, "TypeGrid");
        GameObject tab = StandIn.NewPrefab("PoemTypeButton");
        tab.AddComponent<UIToggle>();
        tab.AddComponent<poemTypeButton>().label = Label(tab, "Label");
        poems.itemPrefab = tab;

        PoemTypeListContral list = Child<PoemTypeListContral>(window.window, "PoemList");
        poems.listContral = list;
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
        button.dataRequestBase = Request(item, false);
        button.downLoadBase = Child<DownLoadBase>(item, "DownLoad");
        item.AddComponent<UIButton>().onClick.Add(new EventDelegate(button, "ShowPoem"));
        list.itemPrefab = item;

        GameObject contentObject = StandIn.NewChild(window.window, "PoemContent");
        PoemContentContral content = contentObject.AddComponent<PoemContentContral>();
        poems.contentContral = content;
        content.scrolView = Child<UIScrollView>(contentObject, "ScrollView");
        content.scrolView.gameObject.AddComponent<UIPanel>();
        content.contentGameObject = StandIn.NewChild(content.scrolView.gameObject, "Content");
        content.scrollBar = Child<UIScrollBar>(contentObject, "ScrollBar");
        content.scrollBar.value = 0f;
        Button(contentObject, "PlayButton", content, "PlaySound");
        Button(contentObject, "ReadButton", content, "ReadSelf");
        Button(contentObject, "BackButton", poems, "ShowListContent");
        GameObject replay = StandIn.NewChild(contentObject, "ReplayButton");
        replay.AddComponent<AudioSource>();
        content.replayRecordButton = replay.AddComponent<ReplayRecord>();
        Label(replay, "Label", "ReplayButton");
        replay.AddComponent<UIButton>().onClick.Add(new EventDelegate(content.replayRecordButton, "PlayRecord"));
        GameObject mic = StandIn.NewChild(contentObject, "Micphone");
        mic.AddComponent<AudioSource>();
        content.micphone = mic.AddComponent<MicphoneContral>();
        content.micphone.micObj = Label(mic, "Recording", "录音中").gameObject;
        content.micphone.dataRequestAPIImp = Request(mic, false);
        contentObject.SetActive(false);
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }
    /// <summary>A message window (WindowBase) with a text and a close button.</summary>
    static GameObject Notice(string name, string text)
    {
        WindowBase window;
        GameObject go = Window(name, out window);
        Label(window.window, "Message", text);
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>What starts a study: the day's content request and the VIP popup.</summary>
    static StudyButtonContral Study(GameObject go, StudyButtonContral.StudyType type)
    {
        StudyButtonContral study = go.AddComponent<StudyButtonContral>();
        study.studyType = type;
        study.dataRequestBase = Request(go, true);
        study.showVipOnly = Child<ShowObject>(go, "VipOnly");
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
        list.pageBase = Child<PageBase>(window.window, "Pages");
        list.pageBase.grid = Child<UIGrid>(list.pageBase.gameObject, "Grid");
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
        day.dayStar.starSpriteList = new System.Collections.Generic.List<UISprite>();
        for (int i = 1; i <= 3; i++)
        {
            day.dayStar.starSpriteList.Add(Child<UISprite>(day.dayStar.gameObject, "Star" + i));
        }
        day.lockObj = StandIn.NewChild(item, "Lock");
        day.showUnStudyObj = Child<ShowObject>(item, "UnStudy");
        day.showUnStudyObj.showPrefab = Notice("UnStudyWindow", "还没到这一课哦，先学好今天的吧");
        day.showAllStudyFinishObj = Child<ShowObject>(item, "AllFinish");
        day.showAllStudyFinishObj.showPrefab = Notice("AllStudyFinishWindow", "课程已经全部学完了");
        day.showContentObj = Child<ShowObject>(item, "Content");
        day.showContentObj.showPrefab = DayContentWindow();
        Study(item, StudyButtonContral.StudyType.Card);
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
        string[,] buttons = {
            { "CardButton", "StudyCharacter" }, { "AssociateButton", "StudyCharacter" }, { "SituationButton", "StudyCharacter" },
            { "WriteButton", "StudyFollowCharacter" }, { "GameButton", "StudyGame" }, { "MiniGameButton", "StudyMiniGame" } };
        StudyButtonContral.StudyType[] types = {
            StudyButtonContral.StudyType.Card, StudyButtonContral.StudyType.Associate, StudyButtonContral.StudyType.Situation,
            StudyButtonContral.StudyType.Structure, StudyButtonContral.StudyType.Game, StudyButtonContral.StudyType.IntellectGame };
        for (int i = 0; i < types.Length; i++)
        {
            DayContentButtonContral button = Child<DayContentButtonContral>(window.window, buttons[i, 0]);
            Study(button.gameObject, types[i]);
            button.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(button, buttons[i, 1]));
        }
        Button(window.window, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>Progress: learned count, today's and mastered characters, study day, and the proficiency list.</summary>
    public static GameObject ProgressWindow()
    {
        WindowBase window;
        GameObject go = Window("ProgressWindow", out window);
        GameObject body = window.window;
        Child<learnedShow>(body, "Learned").showLabel = Label(body.transform.Find("Learned").gameObject, "Label");
        learningShow learning = Child<learningShow>(body, "Learning");
        learning.showLabel = Label(learning.gameObject, "Label");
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
        proficiency.toggle.value = true;
        proficiency.toggle.onChange.Add(new EventDelegate(proficiency, "ChangeSort"));
        GameObject item = StandIn.NewPrefab("Proficiency");
        CharacterProficiencyShowItem show = item.AddComponent<CharacterProficiencyShowItem>();
        show.remoteDataManager = RemoteData(item);
        show.label = Label(item, "Label");
        show.slider = Child<UISlider>(item, "Slider");
        show.slider.foregroundWidget = Child<UISprite>(show.slider.gameObject, "Foreground");
        proficiency.itemPrefab = item;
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
