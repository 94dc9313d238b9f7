// Help and contact, caches, version check, more products, advertisement, small widgets.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Boot;

public class SettingsTests
{
    /// <summary>
    /// The main scene's UI hangs under Boot.Camera, which every lookup in these tests starts from.
    /// </summary>
    static GameObject Main()
    {
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(2);
        return Boot.Camera;
    }

    /// <summary>A registered student in the main scene with the settings window open.</summary>
    static GameObject Settings()
    {
        Boot.App();
        // Registering gives Info.Student a Sid, which the cache list request depends on (see
        // ACacheListTheServerRefusesLeavesTheDownloadButtonToTryAgain).
        AccountTests.Register();
        Click(Main(), "SettingButton");
        StandIn.Frames(2);
        return Boot.Camera.transform.Find("SettingWindow(Clone)/Window").gameObject;
    }

    /// <summary>The caches window for a week, opened from the settings window.</summary>
    static GameObject WeekCaches(GameObject window)
    {
        // The caches window opens beside the settings window, which stays open; the clear step
        // later clicks on the settings window.
        Click(window, "Caches/WeekButton");
        StandIn.Frames(2);
        return Boot.Camera.transform.Find("DownloadCachesWindow(Clone)/Window").gameObject;
    }

    static List<Downloadlog> Logs()
    {
        // Rows of type 'texture' are left out, so the counts cover the cached bundles only.
        return Boot.Manager<SimpleSQL.SimpleSQLManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER)
            .Query<Downloadlog>("select * from Downloadlog where Type<>'texture'");
    }

    static string CacheFolder
    {
        // Bundles are saved in an AssetBundle folder under the resource save path, with subfolders
        // such as character and game.
        get { return Path.Combine(Util.GetResourceSavePath(), "AssetBundle"); }
    }

    [Fact]
    public void HelpAndContactShowTheServerTextsThroughTheLocalTable()
    {
        GameObject window = Settings();
        // Both texts come from the server, so the test waits until neither label is empty.
        Boot.Until(() => Text(window, "Help/Content") != "" && Text(window, "ContactUs/Content") != "", "the texts");
        // The leading [000000] is an NGUI colour tag for black.
        Assert.StartsWith("[000000]每天打开", Text(window, "Help/Content"));
        Assert.StartsWith("[000000]客服邮箱", Text(window, "ContactUs/Content"));
        // The help text is also stored in the local table under the code "help".
        Assert.Equal("help", Boot.Manager<DBManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).QueryProductInfo("help").Code);
        Boot.NoErrors();
    }

    [Fact]
    public void CachingAWeekDownloadsTheComingDaysOnceAndClearingRemovesThem()
    {
        GameObject window = Settings();
        GameObject caches = WeekCaches(window);
        Assert.Equal("一周", Text(caches, "Time1"));
        Click(caches, "DownloadButton");
        Boot.Until(() => Text(caches, "Tip") == "缓存完毕" && caches.transform.Find("Tip").gameObject.activeSelf, "the caching");
        // the week's 7 days: 24 characters with their main, associate, write and situation bundles, 7 reads, 6 mini games.
        Assert.Equal(109, Logs().Count);
        // A character's situation bundle and a mini game bundle show that both kinds reached disk.
        Assert.True(File.Exists(Path.Combine(CacheFolder, "character", "character_1_si")));
        Assert.True(File.Exists(Path.Combine(CacheFolder, "game", "Connection")));
        // The last write time of every cached file is kept to compare after the second run.
        Dictionary<string, System.DateTime> written = Directory.GetFiles(CacheFolder, "*", SearchOption.AllDirectories)
            .ToDictionary(f => f, File.GetLastWriteTimeUtc);

        // On the second run the tip hides at once, which shows a new run began; that run must end
        // without adding rows or rewriting any file.
        Click(caches, "DownloadButton");
        Assert.False(caches.transform.Find("Tip").gameObject.activeSelf);
        Boot.Until(() => caches.transform.Find("Tip").gameObject.activeSelf, "the second caching");
        // The count is still 24 × 4 + 7 + 6 = 109 rows, so nothing was logged twice.
        Assert.Equal(109, Logs().Count);
        Assert.All(written, f => Assert.Equal(f.Value, File.GetLastWriteTimeUtc(f.Key)));

        // Clearing is on the settings window; it removes the whole folder and every non-texture
        // log row.
        Click(window, "Caches/ClearButton");
        Assert.False(Directory.Exists(CacheFolder));
        Assert.Empty(Logs());
        Assert.Contains("缓存已清除", Boot.Labels(Boot.Manager<MessageCenter>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).gameObject));

        // A third run is stopped right after its first logged download.
        Click(caches, "DownloadButton");
        Boot.Until(() => Logs().Count > 0, "the first download");
        Click(caches, "StopButton");
        int stopped = Logs().Count;
        // Sixty frames with no new rows show that the stop held. The count stays below 109, and
        // the download button is back for another try.
        StandIn.Frames(60);
        Assert.Equal(stopped, Logs().Count);
        Assert.True(Logs().Count < 109);
        Assert.False(caches.transform.Find("Tip").gameObject.activeSelf);
        Assert.True(caches.transform.Find("DownloadButton").gameObject.activeSelf);
        Boot.NoErrors();
    }

    [Fact]
    public void CachingGoesOnWhenAnotherDownloadOfItsComponentEnds()
    {
        GameObject caches = WeekCaches(Settings());
        // The window's own DownLoadBase is fetched so that an unrelated download can run on the
        // same component.
        DownLoadBase download = caches.transform.parent.GetComponent<DownloadCachesWindowContral>().downLoadBase;
        Click(caches, "DownloadButton");
        Boot.Until(() => Logs().Count > 0, "the first download");
        // This texture download ends mid-caching on the same component, and the caching must still
        // go on to its end.
        download.StartCoroutine(download.DownloadUrlTextureCoroutine(Boot.Server.BaseUrl + "/files/ad_icon.png", null, null));
        Boot.Until(() => Text(caches, "Tip") == "缓存完毕" && caches.transform.Find("Tip").gameObject.activeSelf, "the caching");
        Assert.Equal(109, Logs().Count);
        Boot.NoErrors();
    }

    [Fact]
    public void ACacheListTheServerRefusesLeavesTheDownloadButtonToTryAgain()
    {
        GameObject caches = WeekCaches(Settings());
        Info.Student.Sid = "0";   // a student the server does not know: it answers with a failure code
        Click(caches, "DownloadButton");
        // The button hides while the list request is out.
        Assert.False(caches.transform.Find("DownloadButton").gameObject.activeSelf);
        // IsRequesting turns false once the failure answer is handled; two more frames let the
        // button come back.
        Boot.Until(() => !caches.GetComponentInParent<DownloadCachesWindowContral>().dataRequestBase.IsRequesting, "the answer");
        StandIn.Frames(2);
        Assert.True(caches.transform.Find("DownloadButton").gameObject.activeSelf);
        // No row is logged, since no list was received.
        Assert.Empty(Logs());
        Boot.NoErrors();
    }

    [Fact]
    public void ANewerVersionIsShownAtStartAndInTheVersionPanelAndOpensItsPage()
    {
        GameObject window = Settings();
        // The version check opens this download window at start, not the settings window.
        GameObject download = Boot.Camera.transform.Find("VersionDownloadWindow(Clone)/Window").gameObject;
        Assert.Equal("最新版本：V1.1.0", Text(download, "Num"));
        Assert.True(Boot.Camera.transform.Find("VersionCheck/NewVersion").GetComponent<ViewBase>().isShow);
        Boot.Until(() => Text(window, "Version/Num") != "", "the version panel");
        Assert.Equal("检测到版本：1.1.0", Text(window, "Version/Num"));
        Assert.Equal("新版本更新内容如下：", Text(window, "Version/Des"));
        Assert.Contains("新增古诗跟读", Text(window, "Version/Content"));
        // The update button opens the version's page, and the URL is recorded in
        // StandIn.OpenedUrls.
        Click(window, "Version/UpdateButton");
        Assert.Equal(new List<string> { Boot.Server.BaseUrl + "/files/shizi-1.1.0.html" }, StandIn.OpenedUrls);
        Boot.NoErrors();
    }

    [Fact]
    public void WithNoNewerVersionTheCheckRunsItsNoNewVersionActions()
    {
        // The server entry with Platform "3" is set to the app's own version, so no newer one
        // exists.
        Server.ProductVersion pc = Boot.Server.Versions.First(v => v.Platform == "3");
        pc.Version = GlobalStaticParameter.GLOBAL_VERSION;
        // The finally block puts 1.1.0 back even when an assertion fails, because
        // ANewerVersionIsShownAtStartAndInTheVersionPanelAndOpensItsPage expects it.
        try
        {
            GameObject window = Settings();
            Boot.Until(() => Text(window, "Version/Des") == "您的版本已经是最新。", "the version panel");
            // Being up to date means no update button and no download window.
            Assert.False(window.transform.Find("Version/UpdateButton").gameObject.activeSelf);
            Assert.Null(Boot.Camera.transform.Find("VersionDownloadWindow(Clone)"));
            ViewBase badge = Boot.Camera.transform.Find("VersionCheck/NewVersion").GetComponent<ViewBase>();
            // The badge keeps its TweenAlpha but ends hidden.
            Assert.NotNull(badge.GetComponent<TweenAlpha>());
            Assert.False(badge.isShow);

            // shown again after it closed (as the check's new-version actions do), it stays shown
            badge.Show();
            StandIn.Frames(30);
            Assert.True(badge.isShow);
            Boot.NoErrors();
        }
        finally
        {
            pc.Version = "1.1.0";
        }
    }

    [Fact]
    public void MoreProductsPageWithCoversAndTheDetailOpensEachProduct()
    {
        Boot.App();
        Click(Main(), "MoreProductsButton");
        GameObject list = Boot.Camera.transform.Find("MoreProductsWindow(Clone)/Window").gameObject;
        Transform grid = list.transform.Find("List/Grid");
        // Eight products at six a page give 6 on page one and 2 on page two. The covers load after
        // the items, hence a second wait.
        Boot.Until(() => grid.childCount == 6 && !list.transform.Find("Loading").gameObject.activeSelf, "the first page");
        Boot.Until(() => grid.GetComponentsInChildren<UITexture>().All(t => t.mainTexture != null), "the covers");
        Assert.False(list.transform.Find("PreButton").gameObject.activeSelf);
        Click(list, "NextButton");
        Boot.Until(() => grid.childCount == 2, "the second page");
        Assert.True(list.transform.Find("PreButton").gameObject.activeSelf);
        Assert.False(list.transform.Find("NextButton").gameObject.activeSelf);
        Assert.True(list.transform.Find("Pages/Grid/2").GetComponent<UIToggle>().value);

        // The second item of page two is product 8.
        ProductItemControl last = grid.GetChild(1).GetComponent<ProductItemControl>();
        Assert.Equal("8", last.Data.Id);
        Assert.Equal(last.appColor, last.titleSprite.color);
        last.SendMessage("OnClick");
        GameObject detail = Boot.Camera.transform.Find("MoreProductsWindow(Clone)/ProductDetailWindow(Clone)/Window").gameObject;
        Assert.Equal("下载安装", detail.transform.Find("Button").GetComponent<UISprite>().spriteName);
        // Tracing the clicks: Button on product 8 opens product8.apk; Next wraps to product 1,
        // whose button opens product1.apk; Pre twice goes back through 8 to 7, whose button has
        // the other sprite and opens product7.html.
        Click(detail, "Button");
        Click(detail, "NextButton");
        Click(detail, "Button");
        Click(detail, "PreButton");
        Click(detail, "PreButton");
        Assert.Equal("淘宝购买", detail.transform.Find("Button").GetComponent<UISprite>().spriteName);
        Click(detail, "Button");
        string files = Boot.Server.BaseUrl + "/files/";
        Assert.Equal(new List<string> { files + "product8.apk", files + "product1.apk", files + "product7.html" }, StandIn.OpenedUrls);
        Boot.NoErrors();
    }

    [Fact]
    public void TheAdIconShowsOnTheMainSceneAndItsDetailOpensTheAd()
    {
        Boot.App();
        AdvertisementManager ad = Boot.Manager<AdvertisementManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT);
        Boot.Until(() => ad.resourceReady, "the ad pictures");
        Assert.False(ad.iconObj.activeSelf);
        // The icon stays hidden with the pictures ready and shows only once the main scene loads.
        Main();
        Assert.True(ad.iconObj.activeSelf);
        ad.iconObj.SendMessage("OnClick");
        Assert.True(ad.detailObj.activeSelf);
        Click(ad.detailObj, "Image");
        Assert.Equal(new List<string> { Boot.Server.BaseUrl + "/files/ad.html" }, StandIn.OpenedUrls);
        Click(ad.detailObj, "CloseButton");
        Assert.False(ad.detailObj.activeSelf);
        Boot.NoErrors();

        // With no current ad on the server, a fresh start has no detail and keeps the icon hidden.
        // The seeded ad is put back in finally for other tests.
        Server.Advertisement seeded = Boot.Server.CurrentAdvertisement;
        Boot.Server.CurrentAdvertisement = null;
        try
        {
            Boot.App();
            ad = Boot.Manager<AdvertisementManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT);
            Main();
            StandIn.Frames(30);
            Assert.False(ad.hasDetail);
            Assert.False(ad.iconObj.activeSelf);
            Boot.NoErrors();
        }
        finally
        {
            Boot.Server.CurrentAdvertisement = seeded;
        }
    }

    [Fact]
    public void SmallWidgetsRotateTipsShowOneDecorationRelayAndHideByPlatform()
    {
        Boot.App();
        GameObject main = Main();
        UILabel tips = main.transform.Find("ParentTips/Label").GetComponent<UILabel>();
        Boot.Until(() => tips.text != "", "the first tip");
        string first = tips.text;
        Boot.Until(() => tips.text != first, "the next tip");
        // Waiting until the first tip returns shows that the tips rotate in a cycle.
        Boot.Until(() => tips.text == first, "the tips to come round");
        // Exactly one decoration in objectList is active.
        Assert.Single(main.transform.Find("Decoration").GetComponent<RandomShowObject>().objectList, o => o.activeSelf);
        Assert.True(main.transform.Find("MoreProductsButton").gameObject.activeSelf);

        GameObject tipWindow = new GameObject("TipsWindow");
        TipsWindowContral tip = tipWindow.AddComponent<TipsWindowContral>();
        tip.background = GamePrefabs.Child<UISprite>(tipWindow, "Background");
        tip.title = GamePrefabs.Label(tipWindow, "Title");
        tip.content = GamePrefabs.Label(tipWindow, "Content");
        Tips data = new Tips();
        data.Title = "提示";
        data.Content = "每天坚持十分钟";
        data.Width = 300;
        data.Height = 200;
        // Setting Tip fills the title and content labels and sizes the background to Width ×
        // Height.
        tip.Tip = data;
        Assert.Equal(new List<string> { "提示", "每天坚持十分钟" }, Boot.Labels(tipWindow));
        Assert.Equal(300, tip.background.width);
        Assert.Equal(200, tip.background.height);

        GameObject relay = new GameObject("Relay");
        relay.SetActive(false);
        SendMessageObject send = relay.AddComponent<SendMessageObject>();
        // With type OnEnable the relay sends method to target when it becomes active. It starts
        // inactive so that the send happens at SetActive(true).
        send.type = SendMessageObject.Type.OnEnable;
        send.target = new GameObject("Receiver");
        send.method = "Confirmed";
        StartTests.Receiver receiver = send.target.AddComponent<StartTests.Receiver>();
        Assert.NotEqual("confirmed", receiver.shownDay);
        relay.SetActive(true);
        Assert.Equal("confirmed", receiver.shownDay);

        RemoveAtPlatform remove = new GameObject("PcOnly").AddComponent<RemoveAtPlatform>();
        // This is set to the platform running the test, so after one frame the object is
        // deactivated and dontShow is set.
        remove.removeAt = Util.GetPlatform();
        StandIn.Frames(1);
        Assert.False(remove.gameObject.activeSelf);
        Assert.True(remove.dontShow);
        Boot.NoErrors();
    }
}
