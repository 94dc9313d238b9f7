/*
 * Lets the student choose how to pay for one ProductShow. OnEnable shows the pay options for the
 * platform code from Util.getSystemType. Each Pay method records its source code and logs a click.
 * Products with real goods first go to the express address window, which receives this window and
 * the source. Otherwise the web options build a query string of order and product fields,
 * DES-encrypt it together with a check string and open the result in the browser. PayWithAli
 * instead saves an order on the server and, on success, passes the returned order number to the
 * native pay call.
 */
using UnityEngine;
using System.Collections;
using System;

public class PaySelectWindowContral : GlobalBase {
    ProductShow productShow;

    public GameObject pcPayObject;
    public GameObject androidPayObject;
    public GameObject iosPayObject;
    public GameObject iosUnProtoPayObject;
    public GameObject tips;

    public ShowObject showExpressWindow;

    public string paySource;

    public DataRequestBase dataRequestBase;

    void OnEnable()
    {
        string sys = Util.getSystemType();

        // Code "3" shows only the PC option. Code "1" chooses between the iOS option and the
        // alternate option with tips, based on GLOBAL_IOS_PROTO. Any other code shows the Android
        // option.
        if (sys.Equals("3"))
        {
            // Null checks let a prefab leave out pay objects it does not use. iosUnProtoPayObject
            // and tips are used without a check, so they must be assigned whenever code "1" is
            // reached.
            if (pcPayObject != null)
            {
                pcPayObject.SetActive(true);
            }

            if (androidPayObject != null)
            {
                androidPayObject.SetActive(false);
            }
            if (iosPayObject != null)
            {
                iosPayObject.SetActive(false);
            }

        }
        else if (sys.Equals("1"))
        {
            if (pcPayObject != null)
            {
                pcPayObject.SetActive(false);
            }

            if (androidPayObject != null)
            {
                androidPayObject.SetActive(false);
            }

            if (GlobalStaticParameter.GLOBAL_IOS_PROTO)
            {
                if (iosPayObject != null)
                {
                    iosPayObject.SetActive(true);
                }

                tips.SetActive(false);
            }
            else
            {
                // This branch shows the alternate option but leaves iosPayObject in its current
                // state.
                iosUnProtoPayObject.SetActive(true);
                tips.SetActive(true);
            }
        }
        else
        {
            if (pcPayObject != null)
            {
                pcPayObject.SetActive(false);
            }

            if (androidPayObject != null)
            {
                androidPayObject.SetActive(true);
            }

            if (iosPayObject != null)
            {
                iosPayObject.SetActive(false);
            }
        }
    }

    string packUrlParam(string orderNo, string payType, string price)
    {
        Student student = getStudentInfoManager().Student;

        string param = string.Empty;

        // payType is included only when it is non-null and non-empty, so PayWithAliWeb's null
        // drops the paytype pair. Values are concatenated raw, and the caller URL-encodes the
        // whole string afterwards.
        if (payType != null && !payType.Equals(string.Empty))
        {
            param = "orderNo=" + orderNo + "&paytype=" + payType + "&platform=" + Util.getSystemType() + "&version=" + GlobalStaticParameter.GLOBAL_VERSION + "&sid=" + student.Sid + "&contact=" + student.Contact + "&name=" + student.Name
                + "&showId=" + productShow.Id + "&hasRealGoods=" + productShow.HasRealGoods + "&title=" + productShow.Title + "&des=" + productShow.Des + "&price=" + price + "&stand=" + Util.GetPlatform() + ":V" + GlobalStaticParameter.GLOBAL_VERSION;
        }
        else
        {
            param = "orderNo=" + orderNo + "&platform=" + Util.getSystemType() + "&version=" + GlobalStaticParameter.GLOBAL_VERSION + "&sid=" + student.Sid + "&contact=" + student.Contact + "&name=" + student.Name
                + "&showId=" + productShow.Id + "&hasRealGoods=" + productShow.HasRealGoods + "&title=" + productShow.Title + "&des=" + productShow.Des + "&price=" + price + "&stand=" + Util.GetPlatform() + ":V" + GlobalStaticParameter.GLOBAL_VERSION;
        }

        return param;
    }

    string getCheckString(string param)
    {
        // The check string is the same parameters with & turned into | and = into ;, so
        // "orderNo=0&paytype=1" becomes "orderNo;0|paytype;1".
        return param.Replace("&", "|").Replace("=", ";");
    }

    void ShowExpressAddressWindow()
    {
        // The address window receives the product, the source code set by the calling Pay method
        // and a reference back to this window.
        GameObject go = showExpressWindow.Show();
        go.GetComponent<SetExpressAddressWindowContral>().ProductShow = productShow;
        go.GetComponent<SetExpressAddressWindowContral>().paySource = paySource;
        go.GetComponent<SetExpressAddressWindowContral>().paySelect = this;
        go.GetComponent<SetExpressAddressWindowContral>().FromStore = true;
    }

    public ProductShow ProductShow
    {
        get
        {
            return productShow;
        }
        set
        {
            productShow = value;
        }
    }


    public void PayWithPCWeb()
    {
        // paySource is set first, so both the tracked label and the address window see this
        // option's code.
        paySource = "1";
        ExternalInterfaceUtil.TrackEventWithLabel("点击", SZUtil.getPaySourceName(paySource));
        // HasRealGoods is compared as the string "1"; any other value goes straight to payment.
        if (productShow.HasRealGoods == "1")
        {
            ShowExpressAddressWindow();
        }
        else
        {
            string price = "0";
            // VIP students are charged VipPrice, others Price.
            if (getStudentInfoManager().IsVIP)
            {
                price = productShow.VipPrice;
            }
            else
            {
                price = productShow.Price;
            }

            // Order number "0" is sent because this path does not save an order first.
            string urlParam = packUrlParam("0", "1", price);

            string checkString = getCheckString(urlParam);

            // The parameters and the check string are each URL-encoded and then DES-encrypted with
            // GLOBAL_KEY and GLOBAL_IV, and a timestamp is appended.
            Application.OpenURL(GlobalStaticParameter.GLOBAL_PC_M_ALI_WEB_PAY_URL + "?param=" + Util.encryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, Util.UrlEncode(urlParam)) + "&check=" + Util.encryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, Util.UrlEncode(checkString)) + "&time=" + Util.GetTimeStamp().ToString());
        }
    }


    public void PayWithPCBankWeb()
    {
        paySource = "2";
        ExternalInterfaceUtil.TrackEventWithLabel("点击", SZUtil.getPaySourceName(paySource));
        if (productShow.HasRealGoods == "1")
        {
            ShowExpressAddressWindow();
        }
        else
        {
            string price = "0";
            if (getStudentInfoManager().IsVIP)
            {
                price = productShow.VipPrice;
            }
            else
            {
                price = productShow.Price;
            }

            // Same flow as PayWithPCWeb, but with paytype "2" and the bank pay URL.
            string urlParam = packUrlParam("0", "2", price);

            string checkString = getCheckString(urlParam);

            Application.OpenURL(GlobalStaticParameter.GLOBAL_PC_ALI_BANK_PAY_URL + "?param=" + Util.encryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, Util.UrlEncode(urlParam)) + "&check=" + Util.encryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, Util.UrlEncode(checkString)) + "&time=" + Util.GetTimeStamp().ToString());
        }
    }


    public void PayWithAli()
    {
        paySource = "3";
        ExternalInterfaceUtil.TrackEventWithLabel("点击", SZUtil.getPaySourceName(paySource));
        if (productShow.HasRealGoods == "1")
        {
            ShowExpressAddressWindow();
        }
        else
        {
            // This path saves an order instead of opening a page; the server reply comes back to
            // SaveOrderCallBack.
            Hashtable param = new Hashtable();
            param.Add("method", "saveOrder");
            param.Add("callBack", "SaveOrderCallBack");

            param.Add("sid", getStudentInfoManager().Student.Sid);
            param.Add("boughtSource", paySource);
            param.Add("showId", productShow.Id);
            param.Add("payType", "s");
            param.Add("serial", "0");
            param.Add("msg", string.Empty);
            param.Add("stand", Util.GetPlatform() + ":V" + GlobalStaticParameter.GLOBAL_VERSION);
            dataRequestBase.PostToServer<string>(this.gameObject, param, DataRequestBase.ServerType.API, true, new object[] { productShow });
        }
    }

    public void PayWithAliWeb()
    {
        paySource = "4";
        ExternalInterfaceUtil.TrackEventWithLabel("点击", SZUtil.getPaySourceName(paySource));
        if (productShow.HasRealGoods == "1")
        {
            ShowExpressAddressWindow();
        }
        else
        {
            string price = "0";
            if (getStudentInfoManager().IsVIP)
            {
                price = productShow.VipPrice;
            }
            else
            {
                price = productShow.Price;
            }

            // A null payType leaves the paytype pair out of the parameters.
            string urlParam = packUrlParam("0", null, price);

            string checkString = getCheckString(urlParam);

            Application.OpenURL(GlobalStaticParameter.GLOBAL_PC_M_ALI_BANK_PAY_URL + "?param=" + Util.encryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, Util.UrlEncode(urlParam)) + "&check=" + Util.encryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, Util.UrlEncode(checkString)) + "&time=" + Util.GetTimeStamp().ToString());
        }
    }

    void SaveOrderCallBack(Hashtable ret)
    {
        ServerMessage sms = ret["message"] as ServerMessage;

        // On code "1" the info entry holds the new order number; any other code shows the server's
        // message.
        if (sms.Code.Equals("1"))
        {
            string orderNo = ret["info"] as string;
            PayWithOrderNo(orderNo);
        }
        else
        {
            ShowError(sms.Message);
            return;
        }
    }

    public void PayWithOrderNo(string OrderNo)
    {
        // The native call always uses Price rather than VipPrice, and it runs only when the
        // current source is "3".
        string price = productShow.Price;
        if (paySource == "3")
        {
            Student s = getStudentInfoManager().Student;
            ExternalInterfaceUtil.Pay(s.Sid, productShow.Title, productShow.Des, price, productShow.Product, productShow.ServiceId, productShow.Id, OrderNo);
        }
    }

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }
}
