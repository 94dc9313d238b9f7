/*
 * Shows the VIP upgrade product's price and leads to the pay selection window. ShowContent queries
 * the product for productId and serviceId. A result sets ProductShow, which fills the price label
 * and reveals the pay button that OnEnable hid. ConfirmToShow asks paySelectShow for confirmation
 * with ShowPay as the method to run, and ShowPay passes the product to PaySelectWindowContral.
 */
using UnityEngine;

public class VIPInfoWindowContral : GlobalBase {
    ProductShow productShow;

    public UILabel content;

    public RemoteDataManager remoteDataManager;

    public UILabel priceLabel;

    public ShowObject paySelectShow;

    public GameObject payButton;

    public string productId = GlobalStaticParameter.GLOBAL_PRODUCTCODE;
    public string serviceId = GlobalStaticParameter.GLOBAL_PRODUCT_VIPCODE;

    public ProductShow ProductShow
    {
        get
        {
            return productShow;
        }
        set
        {
            productShow = value;
            // A null product clears the price but leaves the pay button in its current state.
            if (productShow == null)
            {
                priceLabel.text = string.Empty;
            }
            else
            {
                payButton.SetActive(true);
                // Price and Unit are joined directly, with no separator.
                priceLabel.text = "价格：" + productShow.Price + productShow.Unit;
            }
        }
    }

    void OnEnable()
    {
        // The pay button stays hidden until a product arrives through ProductShow.
        payButton.SetActive(false);
        ExternalInterfaceUtil.PageBegin("升级课程");
    }

    void OnDestroy()
    {
        ExternalInterfaceUtil.PageEnd("升级课程");
    }

    public void ShowContent()
    {
        ProductShow m = null;
        try
        {
            // Passes this object and the ShowContent method name; a non-null immediate result is
            // applied right away, and an exception leaves the price as it was.
            m = remoteDataManager.QueryProductShow(productId, serviceId, this.gameObject, "ShowContent");

        }
        catch (UnityException e)
        {
            Debug.Log(e.Message);
            return;
        }

        if (m != null)
        {
            this.ProductShow = m;
        }
    }

    public void ConfirmToShow()
    {
        paySelectShow.ConfirmToShowSelfFunction(this.gameObject, "ShowPay");
    }

    public void ShowPay()
    {
        GameObject go = paySelectShow.Show();
        go.GetComponent<PaySelectWindowContral>().ProductShow = productShow;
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
