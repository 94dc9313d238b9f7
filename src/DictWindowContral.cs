/*
 * Pages through a book's dictionary characters in a grid. Setting NowBookId resets NowPage to 1,
 * and NowPage, NextPage and PrePage all end in ShowPage, which asks RemoteDataManager for one page
 * of pageLimit characters. A returned page goes into NowDictCharacterWithPage, whose setter
 * updates the page label and the previous/next buttons and rebuilds the grid. Each grid item gets
 * a reference back to this window, so a tapped character can be matched through the prepare list.
 * ShowConfigWindow hands the current book and page to a config window for VIP students.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictWindowContral : GlobalBase {

    public UIGrid grid;
    public GameObject itemPrefab;
    public UILabel nowPageLabel;
    public RemoteDataManager remoteDataManager;
    public List<GameObject> prepareCharacterList;
    public ShowObject configWindowShow;
    public ShowObject showVIPOnly;

    /// <summary>
    /// Book id used by every page query; OnEnable sets it to "1".
    /// </summary>
    string nowBookId;

    //记录在max每页显示15个
    public int pageLimit = 15;

    // 获取的数据显示出来
    DictCharacterWithPage nowDictCharacterWithPage;

    public GameObject preButton;
    public GameObject nextButton;
    //max的数据
    int totalPage;
    //当前页
    int nowPage;
    // 替换Grid的item之前记录Grid的item的depth
    public int maxDepth;

    public DictCharacterWithPage NowDictCharacterWithPage
    {
        get
        {
            return nowDictCharacterWithPage;
        }
        set
        {
            nowDictCharacterWithPage = value;
            // Total is used as a page count here. It is compared with Page to decide whether the
            // next button shows, and it is displayed as the denominator.
            this.totalPage = nowDictCharacterWithPage.Total;
            this.nowPage = nowDictCharacterWithPage.Page;

            // The button rules run in order: page 1 hides previous, a single page hides next, any
            // later page shows previous, and next shows only while nowPage < totalPage. For
            // example, page 2 of 3 shows both buttons, and page 3 of 3 shows previous and hides
            // next.
            if (nowPage == 1)
            {
                preButton.SetActive(false);
            }
            if (totalPage == 1)
            {
                nextButton.SetActive(false);
            }

            if (nowPage > 1)
            {
                preButton.SetActive(true);
            }

            if (nowPage < totalPage)
            {
                nextButton.SetActive(true);
            }
            else
            {
                nextButton.SetActive(false);
            }
            SetPage(nowPage, totalPage);
            ShowContent(nowDictCharacterWithPage.DictCharacterList);
        }
    }

    public string NowBookId
    {
        get
        {
            return nowBookId;
        }
        set
        {
            nowBookId = value;
            // Changing the book always restarts at page 1 and starts a query through the NowPage
            // setter.
            this.NowPage = 1;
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
    }
    // Use this for initialization
    void Start()
    {
        // Opens the page-tracking span that OnDestroy closes under the same label.
        ExternalInterfaceUtil.PageBegin("字典");

    }

    void OnDestroy()
    {
        ExternalInterfaceUtil.PageEnd("字典");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public virtual void OnEnable()
    {
        // Each enable resets to book "1", page 1, so reopening the window drops the page the user
        // was on.
        NowBookId = "1";
    }

    // 加载下一页
    public void NextPage()
    {
        // Before any page is loaded, Total is unknown, so nothing happens.
        if (nowDictCharacterWithPage == null)
        {
            return;
        }

        if (nowPage + 1 > nowDictCharacterWithPage.Total)
        {
            return;
        }
        // nowPage is changed through the field rather than the NowPage setter, which is why
        // ShowPage is called explicitly below.
        ++nowPage;

        ShowPage();
    }

    // 加载上一页
    public void PrePage()
    {
        // Stops at the first page: with nowPage = 1, 1 - 1 = 0, so the method returns.
        if (nowPage - 1 <= 0)
        {
            return;
        }

        --nowPage;

        ShowPage();
    }




    // 清空grid
    void RemoveGrid()
    {

        foreach (Transform t in grid.GetChildList())
        {
            // DestroyImmediate removes the children at once rather than at frame end, so the
            // Reposition and depth scan below no longer count them.
            DestroyImmediate(t.gameObject);
        }

        grid.Reposition();

        // The depth measured after clearing becomes the base that AddToGrid adds to each new item.
        maxDepth = Util.MaxDepth(grid.gameObject);
    }

    public virtual void AddToGrid(DictCharacter dictCharacter)
    {
        // Virtual, so a subclass can build items differently. Each item receives its character,
        // this window as the parent for its popup, and a back reference used by ShowLastCharacter.
        GameObject gd = (GameObject)Instantiate(itemPrefab);
        Util.initGameObjectTransform(gd, grid.gameObject);
        Util.AddDepth(gd, this.maxDepth);

        gd.GetComponent<DictCharacterButtonContral>().DictCharacter = dictCharacter;
        gd.GetComponent<DictCharacterButtonContral>().showObject.parentObj = this.gameObject;
        gd.GetComponent<DictCharacterButtonContral>().dictWindow = this;
    }



    //当在一个窗口的multiple中设置页面时，调用该方法
    void ShowContent(List<DictCharacter> dictCharacters)
    {
        //清空
        RemoveGrid();
        //增加
        foreach (DictCharacter dictCharacter in dictCharacters)
        {
            // Reposition runs after every added item, not once at the end.
            AddToGrid(dictCharacter);
            //重排序
            this.grid.Reposition();
        }
    }

    //有的DictCharacterButtonContral在创建时，调用
    public void AddToPrepareList(GameObject go)
    {
        // The list is created on first use if the field is null.
        if (prepareCharacterList == null)
        {
            prepareCharacterList = new List<GameObject>();
        }
        prepareCharacterList.Add(go);
    }

    public void ShowLastCharacter(GameObject param)
    {
        //最后一项的是要显示的
        GameObject go = prepareCharacterList[prepareCharacterList.Count - 1];
        // Only the most recently registered item counts. The item passed in opens its content
        // window only when its character Id matches that last entry, and the list is then emptied.
        if (go != null)
        {
            if (param.GetComponent<DictCharacterButtonContral>().DictCharacter.Id == go.GetComponent<DictCharacterButtonContral>().DictCharacter.Id)
            {
                param.GetComponent<DictCharacterButtonContral>().OpenDictCharacterContentWindow();
                prepareCharacterList.Clear();
            }
        }
    }

    //显示一页中设置组件值，访问服务器开始
    public void ShowPage()
    {
        DictCharacterWithPage dictCharacterWithPage = null;
        try
        {
            // The query passes this object and the name of this same method. A non-null result is
            // applied at once; a null result leaves the current page as it is.
            dictCharacterWithPage = remoteDataManager.QueryDictCharacterList(nowBookId, nowPage, pageLimit, this.gameObject, "ShowPage");

        }
        catch (UnityException e)
        {
            // On a UnityException the label shows 0/0, and the grid and buttons are left
            // unchanged.
            Debug.Log(e.Message);
            SetPage(0, 0);
            return;
        }

        if (dictCharacterWithPage != null)
        {
            this.NowDictCharacterWithPage = dictCharacterWithPage;
        }
    }


    //显示ConfigWindow
    public void ShowConfigWindow()
    {
        // Students who are not VIP get the VIP-only prompt and no config window.
        if (!getStudentInfoManager().IsVIP)
        {
            showVIPOnly.ShowNoRet();
            return;
        }

        GameObject go = configWindowShow.Show();

        // Show can return null, in which case nothing is passed on.
        if (go == null)
        {
            return;
        }

        // The config window receives the current book and page and a reference to this window.
        go.GetComponent<DictConfigWindowContral>().NowBookId = this.nowBookId;
        go.GetComponent<DictConfigWindowContral>().NowPage = this.nowPage;
        go.GetComponent<DictConfigWindowContral>().dictWindow = this;

    }
}
