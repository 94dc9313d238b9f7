/*
 * Shows one product's detail window and loads its content asset bundle. Setting ProductShow fills
 * the bound results, the cover texture and the VIP visibility, then calls LoadDetailContent. If
 * the bundle is recorded as downloaded at this version, the download URL is built locally;
 * otherwise the server is asked for one, and the reply continues in StartDownload. Both paths end
 * in DownloadFinsh, which loads the bundle, and LoadFinish instantiates its main asset as the
 * scroll box content. ToPay hands the same product to the pay selection window.
 */
using UnityEngine;
using System.Collections;

public class GoodDetailWindowContral : GlobalBase {

    public ResultBase goodResult;

    public ResultBase serviceResult;
    public GameObject vipInfo;

    public GameObject vipPrice;

    public ScrollBoxWindowContral scrollBox;

    public DownloadTextureAndSave texture;

    public DataRequestBase dataRequestBase;
    public DownLoadBase downLoadBase;

    public ShowObject paySelectShow;

    ProductShow productShow;

    public ProductShow ProductShow
    {
        get
        {
            return productShow;
        }
        set
        {
            productShow = value;
            goodResult.Data = value;
            // The first student service whose ServiceId equals the VIP code is shown; if none
            // matches, serviceResult gets null. When the service list itself is null,
            // serviceResult is not assigned at all.
            StudentService service = null;
            if (getStudentInfoManager().StudentServiceList != null)
            {
                foreach (StudentService studentService in getStudentInfoManager().StudentServiceList)
                {
                    if (studentService.ServiceId.Equals(GlobalStaticParameter.GLOBAL_PRODUCT_VIPCODE))
                    {
                        service = studentService;
                        break;
                    }
                }
                serviceResult.Data = service;
            }
            texture.Url = productShow.CoverUrl;

            // Only a ShowVipPrice of "0" hides the VIP price; other values leave it in its current
            // state.
            if (productShow.ShowVipPrice.Equals("0"))
            {
                vipPrice.SetActive(false);
            }

            // VIP info stays visible only when the student is VIP and the product's ServiceId
            // contains the VIP code. A null ServiceId hides it.
            if (!getStudentInfoManager().IsVIPWithOutLog || productShow.ServiceId == null || !productShow.ServiceId.Contains(GlobalStaticParameter.GLOBAL_PRODUCT_VIPCODE))
            {
                vipInfo.SetActive(false);
            }

            LoadDetailContent();

            // Starts page tracking under the product title, which OnDestroy ends with the same
            // title.
            ExternalInterfaceUtil.PageBegin(productShow.Title);
        }
    }

    public void ToPay()
    {
        GameObject go = paySelectShow.Show();
        go.GetComponent<PaySelectWindowContral>().ProductShow = productShow;
    }

    void LoadDetailContent()
    {
        // The check is keyed by the product URL, the productShow download type and the
        // AssetBundleVersion.
        if (getDBManager().checkIsDownload(SZUtil.getProductShowUrl(productShow), DownLoadBase.DownloadType.productShow, productShow.AssetBundleVersion))
        {
            DownloadDirect();
        }
        else
        {
            Hashtable param = new Hashtable();
            // The server reply is delivered to StartDownload through the callBack name.
            param.Add("method", "getDownloadResource");
            param.Add("callBack", "StartDownload");
            //updated here for new source type change
            param.Add("sourceType", "14");
            param.Add("refId", productShow.Id);
            dataRequestBase.PostToServer<DownloadUrl>(this.gameObject, param, DataRequestBase.ServerType.API, true, null);
        }
    }

    void DownloadDirect()
    {
        DownloadUrl url = new DownloadUrl();
        //updated here for new source type change
        url.SourceType = "14";
        url.Url = SZUtil.getProductShowUrl(productShow);
        url.RefId = productShow.Id;
        url.Version = productShow.AssetBundleVersion;
        url.RawUrl = SZUtil.getProductShowUrl(productShow);
        StartCoroutine(downLoadBase.DownloadGoodCoroutine(url, this.gameObject, "DownloadFinsh"));
    }

    void StartDownload(Hashtable ret)
    {
        ServerMessage sms = ret["message"] as ServerMessage;

        // Any code other than "1" stops without a message; the empty branch only lets code "1"
        // fall through.
        if (sms.Code.Equals("1"))
        {

        }
        else
        {
            return;
        }

        DownloadUrl url = ret["info"] as DownloadUrl;

        StartCoroutine(downLoadBase.DownloadGoodCoroutine(url, this.gameObject, "DownloadFinsh"));
    }

    void DownloadFinsh()
    {
        // Completion is reported back by the method name LoadFinish.
        StartCoroutine(downLoadBase.LoadAssetbundleByUrlCoroutine(SZUtil.getProductShowUrl(productShow), this.gameObject, "LoadFinish"));
    }

    void LoadFinish()
    {
        AssetBundle assetBundle = getAssetBundleManager().getAssetBundle(SZUtil.getProductShowUrl(productShow));

        if (assetBundle != null)
        {
            // The bundle's main asset is instantiated rather than used directly, and the copy
            // becomes the scroll box content.
            GameObject content = (GameObject)assetBundle.mainAsset;

            content = (GameObject)Instantiate(content);

            scrollBox.contentObject = content;
        }
    }

    void OnDestroy()
    {
        ExternalInterfaceUtil.PageEnd(productShow.Title);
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
