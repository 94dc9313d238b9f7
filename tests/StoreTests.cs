// The store (product list, detail, pay selection, shipping address), orders, VIP info and the VIP and
// parental gates. Payment never completes: only the server's test call makes a student VIP.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Boot;

public class StoreTests
{
    /// <summary>
    /// Finds a child by path and fails with "no " plus the path when it is absent, so a missing
    /// object is reported by name instead of as a later null reference. The class's own At, Click,
    /// Text and Type are found before the members brought in by using static Boot.
    /// </summary>
    static GameObject At(GameObject root, string path)
    {
        Transform at = root.transform.Find(path);
        Assert.True(at != null, "no " + path);
        return at.gameObject;
    }

    /// <summary>
    /// A click is an OnClick message followed by ten frames, so its effects appear before the next
    /// check.
    /// </summary>
    static void Click(GameObject root, string path)
    {
        At(root, path).SendMessage("OnClick");
        StandIn.Frames(10);
    }

    static string Text(GameObject root, string path)
    {
        return At(root, path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Sets the input's value directly rather than simulating key presses.
    /// </summary>
    static void Type(GameObject root, string path, string text)
    {
        At(root, path).GetComponent<UIInput>().value = text;
    }

    /// <summary>A new student, logged in, in the main scene (as vip after a new start when asked).</summary>
    static string Student(bool vip = false)
    {
        Boot.App();
        LoginWindowContral login = Info.ShowLoginWindow().GetComponent<LoginWindowContral>();
        login.transform.Find("Window/Form/RegisterButton").SendMessage("OnClick");
        Boot.Until(() => Info.IsLoginWithOutLogin, "the registration");
        login.transform.Find("Window/RegisterBack/OkButton").SendMessage("OnClick");
        string sid = Info.Student.Sid;
        // VIP is granted on the server before the restart, and the restart's automatic login then
        // picks it up.
        if (vip)
        {
            Boot.Server.MakeVip(sid, 365);
        }
        Restart();
        return sid;
    }

    /// <summary>A new start on the same data folder: the student logs in again by himself.</summary>
    static void Restart()
    {
        Boot.Fresh(StandIn.DataFolder);
        Boot.Until(() => Info.IsLoginWithOutLogin, "the auto-login");
        // Loading the main scene last puts the main scene's buttons under the camera for the
        // caller.
        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(2);
    }

    static GameObject Window(string name)
    {
        GameObject window = null;
        // Polls the camera's WindowBase children for an object named name + "(Clone)", the name
        // Unity gives an instantiated prefab. The assignment inside the lambda carries the found
        // window out, and ten more frames follow.
        Boot.Until(() => (window = Boot.Camera.GetComponentsInChildren<WindowBase>().Select(w => w.gameObject)
            .FirstOrDefault(g => g.name == name + "(Clone)")) != null, name);
        StandIn.Frames(10);
        return window;
    }

    static GameObject OpenStore()
    {
        Click(Boot.Camera, "StoreButton");
        GameObject list = Window("GoodListWindow");
        // The list counts as open once at least one product row exists.
        Boot.Until(() => list.GetComponentsInChildren<GoodItemContral>().Length > 0, "the products");
        return list;
    }

    static GameObject[] Items(GameObject list)
    {
        return list.GetComponentsInChildren<GoodItemContral>().Select(i => i.gameObject).ToArray();
    }

    /// <summary>The detail of the product at index of the first page, its content loaded.</summary>
    static GameObject Detail(int index)
    {
        Items(OpenStore())[index].SendMessage("OnClick");
        GameObject detail = Window("GoodDetailWindow");
        // A detail is ready once its scroll box has a content object.
        Boot.Until(() => detail.GetComponentInChildren<ScrollBoxWindowContral>().contentObject != null, "the detail content");
        return detail;
    }

    static GameObject PaySelect(int index)
    {
        Click(Detail(index), "Window/PayButton");
        return Window("PaySelectWindow");
    }

    [Fact]
    public void ProductListShowsSixAPageWithPricesMarksAndCovers()
    {
        Student();
        GameObject list = OpenStore();
        GameObject[] items = Items(list);
        // The first page shows six products in catalogue order. The first row shows no VIP price
        // while the second shows VIP￥48.00, and only the first two are marked hot.
        Assert.Equal(new[] { "识字VIP会员（一年）", "识字卡片", "拼音课程", "古诗词课程", "识字挂图", "汉字描红本" }, items.Select(i => Text(i, "Title")));
        Assert.Equal("￥198.00", Text(items[0], "Price"));
        Assert.False(At(items[0], "VipPrice").activeSelf);
        Assert.Equal("VIP￥48.00", Text(items[1], "VipPrice"));
        Assert.Equal(new[] { true, true, false, false, false, false }, items.Select(i => At(i, "IsHot").activeSelf));
        Boot.Until(() => items.All(i => At(i, "Cover").GetComponent<UITexture>().mainTexture != null), "the covers");
        // Seven products at six per page make two pages. Page 1 has no previous button; page 2
        // holds the seventh product alone and hides the next button.
        Assert.Equal("1/2", Text(list, "Window/Page"));
        Assert.False(At(list, "Window/PreButton").activeSelf);

        Click(list, "Window/NextButton");
        Boot.Until(() => Items(list).Length == 1, "page 2");
        Assert.Equal("点读笔", Text(Items(list)[0], "Title"));
        Assert.Equal("2/2", Text(list, "Window/Page"));
        Assert.True(At(list, "Window/PreButton").activeSelf);
        Assert.False(At(list, "Window/NextButton").activeSelf);
        Click(list, "Window/PreButton");
        Boot.Until(() => Items(list).Length == 6, "page 1 again");
        Boot.NoErrors();
    }

    [Fact]
    public void ProductDetailShowsItsContentAndTheVipRecordOnlyForAVip()
    {
        Student();
        GameObject detail = Detail(1);
        Assert.Equal("识字卡片", Text(detail, "Window/Good/Title"));
        Assert.Equal("与课程配套的实物识字卡片一套", Text(detail, "Window/Good/Des"));
        // The content object comes from GoodContent2, matching this second product.
        Assert.Equal("GoodContent2(Clone)", detail.GetComponentInChildren<ScrollBoxWindowContral>().contentObject.name);
        Assert.Equal("商品详情", Text(detail, "Window/ScrollBox/GoodContent2(Clone)/Text"));
        Boot.Until(() => At(detail, "Window/Cover").GetComponent<UITexture>().mainTexture != null, "the cover");
        Assert.False(At(detail, "Window/VIPInfo").activeSelf);

        // A second Student(true) starts a new app with a 365-day VIP. The record's end date,
        // formatted yyyy-MM-dd, must equal today plus 365 days.
        Student(true);
        detail = Detail(0);
        Assert.True(At(detail, "Window/VIPInfo").activeSelf);
        Assert.Equal(System.DateTime.Now.AddDays(365).ToString("yyyy-MM-dd"), Text(detail, "Window/VIPInfo/EndTime"));
        Boot.NoErrors();
    }

    [Fact]
    public void WebPayOpensTheSignedPayPageAndNoOneBecomesVip()
    {
        Student();
        GameObject pay = PaySelect(0);
        // The PC pay panel is shown, and web pay opens exactly one URL built on the web pay
        // address, with a param of uppercase hex.
        Assert.True(At(pay, "Window/PC").activeSelf);
        Click(pay, "Window/PC/WebPayButton");
        string url = Assert.Single(StandIn.OpenedUrls);
        Assert.StartsWith(GlobalStaticParameter.GLOBAL_PC_M_ALI_WEB_PAY_URL + "?param=", url);
        string param = Regex.Match(url, "param=([0-9A-F]+)").Groups[1].Value;
        // The param is DES-decrypted with the global key and IV, then URL-decoded. Each field is
        // matched with its trailing &, so for example showId=10 cannot pass for showId=1.
        string plain = System.Net.WebUtility.UrlDecode(Util.decryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, param));
        Assert.Contains("sid=" + Info.Student.Sid + "&", plain);
        Assert.Contains("showId=1&", plain);
        Assert.Contains("price=198.00&", plain);

        // After a restart the student is still not VIP, since opening the pay page completes
        // nothing.
        Restart();
        Assert.False(Info.IsVIPWithOutLog);
        Boot.NoErrors();
    }

    [Fact]
    public void RealGoodsAskForTheAddressAndSaveAnUnpaidOrder()
    {
        string sid = Student();
        // Bank pay for the card product opens no URL and asks for an address first; Tips is shown
        // on this purchase path.
        Click(PaySelect(1), "Window/PC/BankPayButton");
        Assert.Empty(StandIn.OpenedUrls);
        GameObject express = Window("ExpressAddressWindow");
        Assert.True(At(express, "Window/Tips").activeSelf);
        // Submitting empty fields sets the required-field tip on Contact and sends no order.
        Click(express, "Window/SubmitButton");
        Assert.Equal("该项为必填项", Text(express, "Window/Form/Contact/Tips"));
        Assert.Empty(Boot.Server.Orders(sid));

        Type(express, "Window/Form/Contact", "王小明");
        Type(express, "Window/Form/Phone", "13800000000");
        Type(express, "Window/Form/Address", "北京市海淀区学院路1号");
        Click(express, "Window/SubmitButton");
        // Once the fields are filled, the submit saves one order with the product, amount 58,
        // state "0", bought source "2", and the contact and address as typed.
        Boot.Until(() => Boot.Server.Orders(sid).Count == 1, "the order");
        Server.OrderRecord order = Boot.Server.Orders(sid)[0];
        Assert.Equal(new[] { "识字卡片", "58", "0", "2", "王小明", "北京市海淀区学院路1号" },
            new[] { order.Products, order.Amount, order.State, order.BoughtSource, order.Contact, order.Address });
        Boot.NoErrors();
    }

    [Fact]
    public void TheStoredAddressFillsTheFormAndAChangeIsStored()
    {
        Student();
        Click(Boot.Camera, "UserButton");
        // On the user-centre path Tips is hidden, and the save is done once the 保存成功 toast
        // appears.
        Click(Window("UserCenterWindow"), "Window/AddressButton");
        GameObject express = Window("ExpressAddressWindow");
        Assert.False(At(express, "Window/Tips").activeSelf);
        Type(express, "Window/Form/Contact", "王小明");
        Type(express, "Window/Form/Phone", "13900000000");
        Type(express, "Window/Form/Address", "上海市徐汇区1号");
        Click(express, "Window/SubmitButton");
        Boot.Until(() => Boot.Labels(Boot.Manager<MessageCenter>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).gameObject).Contains("保存成功"), "the answer");

        // After a restart the form is filled from the stored address. Phone is awaited because the
        // values arrive after the window opens, and Address is compared after it.
        Restart();
        Click(Boot.Camera, "UserButton");
        Click(Window("UserCenterWindow"), "Window/AddressButton");
        express = Window("ExpressAddressWindow");
        Boot.Until(() => At(express, "Window/Form/Phone").GetComponent<UIInput>().value == "13900000000", "the stored address");
        Assert.Equal("上海市徐汇区1号", At(express, "Window/Form/Address").GetComponent<UIInput>().value);
        Boot.NoErrors();
    }

    [Fact]
    public void OrdersShowFiveAPageAndOpenADetail()
    {
        string sid = Student();
        PaySelectWindowContral pay = PaySelect(2).GetComponent<PaySelectWindowContral>();
        // Six Ali payments of product 2 each add one unpaid order. The wait after each call keeps
        // the count at i before the next one.
        for (int i = 1; i <= 6; i++)
        {
            pay.PayWithAli();
            Boot.Until(() => Boot.Server.Orders(sid).Count == i, "order " + i);
        }
        Click(Boot.Camera, "UserButton");
        GameObject orders = At(Window("UserCenterWindow"), "Window/Orders");
        // Page 1 shows five order rows (the ResultBase count less one) and no previous button;
        // page 2 then holds a single row.
        Assert.Equal(5, orders.GetComponentsInChildren<ResultBase>().Length - 1);
        Assert.False(At(orders, "PreButton").activeSelf);
        Click(orders, "NextButton");
        Boot.Until(() => orders.GetComponentsInChildren<ResultBase>().Length == 2, "page 2");
        // That single row is the order the server lists first, showing 拼音课程, ￥98 and 未付款. Clicking
        // it opens a detail with the same serial and state.
        GameObject item = At(orders, "OrderRecordList/Grid/OrderItem(Clone)");
        Assert.Equal(Boot.Server.Orders(sid)[0].Serial, Text(item, "Serial"));
        Assert.Equal(new[] { "拼音课程", "￥98", "未付款" }, new[] { Text(item, "Products"), Text(item, "Amount"), Text(item, "State") });

        item.SendMessage("OnClick");
        GameObject detail = Window("OrderDetailWindow");
        Assert.Equal(Text(item, "Serial"), Text(detail, "Window/Serial"));
        Assert.Equal("未付款", Text(detail, "Window/State"));
        Boot.NoErrors();
    }

    static int Answer(GameObject gate)
    {
        // The question has the form "a + b = ?", and the two numbers are parsed and added, so "3 +
        // 4 = ?" gives 7. A question in any other shape leaves the groups empty and int.Parse
        // throws.
        Match sum = Regex.Match(Text(gate, "Window/Question"), @"(\d+) \+ (\d+) = \?");
        return int.Parse(sum.Groups[1].Value) + int.Parse(sum.Groups[2].Value);
    }

    [Fact]
    public void VipPayGoesThroughTheAnswerGateToThePaySelection()
    {
        Student();
        Click(Boot.Camera, "VIPButton");
        GameObject vip = Window("VIPInfoWindow");
        Boot.Until(() => At(vip, "Window/PayButton").activeSelf, "the VIP product");
        Assert.Equal("价格：198.00元", Text(vip, "Window/Price"));
        Click(vip, "Window/PayButton");
        GameObject gate = Window("AnswerToConfirm");
        int answer = Answer(gate);

        // A wrong answer, one more than the sum, keeps the gate showing its error tip and opens no
        // pay window. The right answer then opens the pay selection for the same ProductShow the
        // VIP window holds.
        Type(gate, "Window/Answer", (answer + 1).ToString());
        Click(gate, "Window/ConfirmButton");
        Assert.Equal("答案错误，请重新计算", Text(gate, "Window/Tips"));
        Assert.Null(Boot.Camera.transform.Find("PaySelectWindow(Clone)"));

        Type(gate, "Window/Answer", answer.ToString());
        Click(gate, "Window/ConfirmButton");
        Assert.Equal(vip.GetComponent<VIPInfoWindowContral>().ProductShow, Window("PaySelectWindow").GetComponent<PaySelectWindowContral>().ProductShow);
        Boot.NoErrors();
    }

    [Fact]
    public void VipWindowKeepsTheProductsContentUrlAndShowsNothingForAServiceNotInTheCatalogue()
    {
        Student();
        Click(Boot.Camera, "VIPButton");
        GameObject vip = Window("VIPInfoWindow");
        Boot.Until(() => At(vip, "Window/PayButton").activeSelf, "the VIP product");
        VIPInfoWindowContral window = vip.GetComponent<VIPInfoWindowContral>();
        // The VIP product's content URL is the server base plus /files/good_1.unity3d.
        Assert.Equal(Boot.Server.BaseUrl + "/files/good_1.unity3d", SZUtil.getProductShowUrl(window.ProductShow));

        // With a serviceId outside the catalogue and ShowContent run again, the price label keeps
        // the text it already had.
        window.serviceId = "SZ09";
        window.ShowContent();
        StandIn.Frames(10);
        Assert.Equal("价格：198.00元", Text(vip, "Window/Price"));
        Boot.NoErrors();
    }

    [Fact]
    public void VipGatesOpenTheVipOnlyWindowAndHideTheUpgradeForVipsOnly()
    {
        // Each pass starts a new app, first with a non-VIP and then with a VIP student. The
        // VIP-checked ShowObject returns the shown object only for the VIP; the non-VIP gets
        // VIPOnlyWindow instead and still sees VIPButton.
        foreach (bool vip in new[] { false, true })
        {
            Student(vip);
            ShowObject gated = GamePrefabs.Child<ShowObject>(Boot.Camera, "Gated");
            gated.checkVIP = true;
            gated.showPrefab = StandIn.NewPrefab("Target");
            GameObject shown = gated.Show();
            StandIn.Frames(5);
            Assert.Equal(vip, shown != null);
            Assert.Equal(!vip, Boot.Camera.transform.Find("VIPOnlyWindow(Clone)") != null);
            Assert.Equal(!vip, At(Boot.Camera, "VIPButton").activeSelf);
        }
        Boot.NoErrors();
    }

    [Fact]
    public void ConfirmToShowOpensItsWindowAfterTheAnswerAndClosesTheGate()
    {
        Student();
        ShowObject confirmed = GamePrefabs.Child<ShowObject>(Boot.Camera, "Confirmed");
        confirmed.showPrefab = StandIn.NewPrefab("Target");
        // ConfirmToShow opens the answer gate first. The target is instantiated only after the
        // right answer, and the gate is closed at that point.
        confirmed.ConfirmToShow();
        GameObject gate = Window("AnswerToConfirm");
        Assert.Null(Boot.Camera.transform.Find("Target(Clone)"));
        Type(gate, "Window/Answer", Answer(gate).ToString());
        Click(gate, "Window/ConfirmButton");
        Assert.NotNull(Boot.Camera.transform.Find("Target(Clone)"));
        Assert.Null(Boot.Camera.transform.Find("AnswerToConfirm(Clone)"));
        Boot.NoErrors();
    }
}
