/*
 * Pages through the student's order records five at a time, caching each received page in
 * queryedRecord by page number. ShowPage serves a cached page or posts getOrderList, whose reply
 * reaches ShowPageCallBack by name. The NowOrderRecordWithPage setter then records the page number
 * and total, resizes the cache when needed, hands the data to resultBase and stores the page. Next
 * and Pre stay within 1 and the total, and Update shows or hides the two buttons each frame.
 */
using System;
using System.Collections;
using UnityEngine;

public class ordersContentContral : GlobalBase {
    public ResultBase resultBase;
    public DataRequestBase dataRequestBase;

    private OrderRecordWithPage nowOrderRecordWithPage;
    public OrderRecordWithPage[] queryedRecord;


    public GameObject nextButton;
    public GameObject preButton;

    private int nowPage = 0;
    private int totalPage = 0;

    private OrderRecordWithPage NowOrderRecordWithPage {
        get { return nowOrderRecordWithPage; }
        set {
            nowOrderRecordWithPage = value;
            nowPage = nowOrderRecordWithPage.Page;
            // The cache is rebuilt, dropping every stored page, when the total changes or the
            // array cannot hold this page number.
            if (totalPage != nowOrderRecordWithPage.Total || queryedRecord == null || queryedRecord.Length <= nowPage) {
                InitCacheList();
            }
            totalPage = nowOrderRecordWithPage.Total;
            resultBase.Data = nowOrderRecordWithPage;
            queryedRecord[nowPage] = nowOrderRecordWithPage;
        }
    }

    void OnEnable() {
        InitData();
    }

    void InitCacheList() {
        // Pages start at 1, so the length is the larger of total and page plus one; for example, a
        // total of 3 gives indices 0 to 3 with index 0 left empty.
        queryedRecord = new OrderRecordWithPage[Math.Max(nowOrderRecordWithPage.Total, nowPage) + 1];
    }

    void InitData() {
        // Page 1 is requested only when nothing has loaded yet, so later enables keep the current
        // page.
        if (nowOrderRecordWithPage == null) {
            ShowPage(1);
        }
    }

    void ShowPage(int page) {
        if (queryedRecord != null) {
            if ((page <= queryedRecord.Length) && (queryedRecord[page] != null)) {
                NowOrderRecordWithPage = queryedRecord[page];
                return;
            }
        }


        Hashtable ht = new Hashtable();

        ht.Add("method", "getOrderList");
        ht.Add("callBack", "ShowPageCallBack");
        ht.Add("page", page.ToString());
        ht.Add("limit", "5");

        ht.Add("sid", getStudentInfoManager().Student.Sid);

        dataRequestBase.PostToServer<OrderRecordWithPage>(this.gameObject, ht, DataRequestBase.ServerType.API, true, null);
    }

    public void Next() {
        // nowPage advances before the page arrives; the setter later resets it from the returned
        // record.
        nowPage = nowPage + 1;

        if (nowPage > totalPage) {
            nowPage = totalPage;
            return;
        }
        ShowPage(nowPage);
    }

    public void Pre() {
        nowPage = nowPage - 1;
        if (nowPage < 1) {
            nowPage = 1;
            return;
        }
        ShowPage(nowPage);
    }

    void ShowPageCallBack(Hashtable ret) {
        ServerMessage message = ret["message"] as ServerMessage;

        // Only code "1" applies the page; any other reply is ignored.
        if (message.Code.Equals("1")) {
            NowOrderRecordWithPage = ret["info"] as OrderRecordWithPage;
        } else {
            return;
        }
    }

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Example: on page 1 of 3 both buttons show and then Pre hides; on page 1 of 1 both hide;
        // on page 3 of 3 Next hides.
        if ((nowPage > 1) || (nowPage != totalPage)) {
            preButton.SetActive(true);
            nextButton.SetActive(true);
        } 

        if (nowPage <= 1) {
            preButton.SetActive(false);
        }

        if (nowPage == totalPage) {
            nextButton.SetActive(false);
        }
    }
}
