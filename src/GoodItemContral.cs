/*
 * Displays one shop product in the list grid and opens its detail window. Setting ProductShow
 * fills the bound result, the cover texture, the VIP price and the hot badge; ShowDetail passes
 * the same product to the detail window.
 */
using UnityEngine;

public class GoodItemContral : MonoBehaviour {
    public ResultBase result;
    ProductShow productShow;
    public DownloadTextureAndSave texture;
    public GameObject isHot;
    public GameObject vipPrice;

    public ShowObject showDetail;

    public ProductShow ProductShow
    {
        get
        {
            return productShow;
        }
        set
        {
            productShow = value;
            result.Data = value;

            texture.Url = productShow.CoverUrl;

            // Only "0" hides the VIP price, and nothing in this setter shows it again.
            if (productShow.ShowVipPrice.Equals("0"))
            {
                vipPrice.SetActive(false);
            }

            // The hot badge is set both ways, so it shows only for IsHot "1".
            if (productShow.IsHot.Equals("1"))
            {
                isHot.SetActive(true);
            }
            else
            {
                isHot.SetActive(false);
            }
        }
    }

    public void ShowDetail()
    {
        GameObject go = showDetail.Show();
        go.GetComponent<GoodDetailWindowContral>().ProductShow = productShow;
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
