/*
 * Pages through shop products, six per page, in a grid. The NowPage setter calls ShowPage, which
 * queries RemoteDataManager for one page. A non-null result goes into NowProductShowWithPage,
 * which updates the label and the previous/next buttons and rebuilds the grid with GoodItemContral
 * items. NextPage and PrePage step through the NowPage setter, so each step issues a query.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoodListWindowContral : MonoBehaviour {
    public UIGrid grid;
    public GameObject itemPrefab;
    public UILabel nowPageLabel;
    public RemoteDataManager remoteDataManager;

    public GameObject preButton;
    public GameObject nextButton;

    //每页显示6个
    int pageLimit = 6;

    // 获取的数据显示出来
    ProductShowWithPage nowProductShowWithPage;

    //max的数据
    int totalPage;
    //当前页
    int nowPage;
    // 替换Grid的item之前记录Grid的item的depth
    int maxDepth;

    public ProductShowWithPage NowProductShowWithPage
    {
        get
        {
            return nowProductShowWithPage;
        }
        set
        {
            nowProductShowWithPage = value;

            totalPage = nowProductShowWithPage.Total;
            nowPage = nowProductShowWithPage.Page;

            SetPage(this.nowPage, this.totalPage);

            // Both buttons are shown first and then hidden at the edges. For example, page 1 of 1
            // shows both and then hides both, while page 2 of 3 keeps both.
            if (nowPage > 1 || nowPage < totalPage)
            {
                preButton.SetActive(true);
                nextButton.SetActive(true);
            }

            if (nowPage == 1)
            {
                preButton.SetActive(false);
            }
            if (nowPage == totalPage)
            {
                nextButton.SetActive(false);
            }

            ShowContent(nowProductShowWithPage.ProductShowList);
        }
    }


    public int NowPage
    {
        get
        {
            return nowPage;
        }
        set
        {
            nowPage = value;
            ShowPage();
        }
    }

    void SetPage(int page, int total)
    {
        nowPageLabel.text = page.ToString() + "/" + total.ToString();

        // The label is hidden only for a single page (1/1), and nothing here shows it again.
        if (page == total && total == 1)
        {
            nowPageLabel.gameObject.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        ExternalInterfaceUtil.PageBegin("商城");
    }

    void OnDestroy()
    {
        ExternalInterfaceUtil.PageEnd("商城");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        // Every enable reloads from the first page.
        this.NowPage = 1;
    }


    // 加载下一页
    public void NextPage()
    {
        if (nowProductShowWithPage == null)
        {
            return;
        }

        if (nowPage + 1 > nowProductShowWithPage.Total)
        {
            return;
        }
        // Incrementing the property goes through its setter, which runs ShowPage for the new page.
        ++NowPage;
    }

    // 加载上一页
    public void PrePage()
    {
        if (nowPage - 1 <= 0)
        {
            return;
        }

        // The setter reloads the previous page the same way.
        --NowPage;
    }




    // 清空grid
    void RemoveGrid()
    {

        foreach (Transform t in grid.GetChildList())
        {
            DestroyImmediate(t.gameObject);
        }

        grid.Reposition();

        // The depth measured after clearing is the base added to each new item's depth in
        // AddToGrid.
        maxDepth = Util.MaxDepth(grid.gameObject);
    }

    void AddToGrid(ProductShow data)
    {
        GameObject gd = (GameObject)Instantiate(itemPrefab);
        Util.initGameObjectTransform(gd, grid.gameObject);
        Util.AddDepth(gd, this.maxDepth);

        gd.GetComponent<GoodItemContral>().ProductShow = data;
        // Detail windows opened from an item are parented to this window.
        gd.GetComponent<GoodItemContral>().showDetail.parentObj = this.gameObject;
    }

    //当在一个窗口的multiple中设置页面时，调用该方法
    void ShowContent(List<ProductShow> datas)
    {
        //清空
        RemoveGrid();
        //增加
        foreach (ProductShow data in datas)
        {
            AddToGrid(data);

            //重排序
            this.grid.Reposition();
        }
    }


    //显示一页中设置组件值，访问服务器开始
    public void ShowPage()
    {
        ProductShowWithPage m = null;
        try
        {
            // Passes this object and the ShowPage method name; a non-null immediate result is
            // applied right away.
            m = remoteDataManager.QueryProductShowWithPage(nowPage, pageLimit, this.gameObject, "ShowPage");

        }
        catch (UnityException e)
        {
            Debug.Log(e.Message);
            // On failure the label shows 0/0. SetPage does not hide the label for 0/0.
            SetPage(0, 0);
            return;
        }

        if (m != null)
        {
            NowProductShowWithPage = m;
        }
    }

}
