/*
 * Shows one poem type a page at a time: ChangeType starts at page 1, NextPage and PrePage move
 * within 1 to totalPage, and ShowPage fetches the page from RemoteDataManager, handing it this
 * object and "ShowPage" as the callback. A non-null result sets the page count, buttons and label,
 * then rebuilds the grid with one button per poem, each given target and method; a null result
 * leaves the view as it is.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 一个类型的诗词列表（分页），每首诗一个poemButtonContral，点击后交给target的method显示内容
/// </summary>
public class PoemTypeListContral : GlobalBase {
    public UIGrid grid;
    public GameObject itemPrefab;
    public GameObject preButton;
    public GameObject nextButton;
    public UILabel pageLabel;
    public RemoteDataManager remoteDataManager;
    public GameObject target;
    public string method = "ShowPoemContent";

    private string type;
    private int nowPage;
    private int totalPage;
    private int maxDepth;
    private int pageLimit = 6;

    public void ChangeType(string type) {
        this.type = type;
        nowPage = 1;
        ShowPage();
    }

    public void NextPage() {
        // totalPage stays 0 until data arrives, so NextPage does nothing before then; at page 3 of
        // 3 it stops too.
        if (nowPage + 1 > totalPage) {
            return;
        }
        nowPage++;
        ShowPage();
    }

    public void PrePage() {
        if (nowPage - 1 <= 0) {
            return;
        }
        nowPage--;
        ShowPage();
    }

    public void ShowPage() {
        PoemWithPage poemWithPage = null;
        try {
            poemWithPage = remoteDataManager.QueryPoemWithPage(nowPage, pageLimit, type, gameObject, "ShowPage");
        } catch (UnityException unityException) {
            Debug.Log(unityException.Message);
            return;
        }

        if (poemWithPage != null) {
            totalPage = poemWithPage.Total;
            preButton.SetActive(nowPage > 1);
            nextButton.SetActive(nowPage < totalPage);
            pageLabel.text = nowPage + "/" + totalPage;
            ShowContent(poemWithPage.List);
        }
    }

    private void RemoveGrid() {
        foreach (Transform child in grid.GetChildList()) {
            // DestroyImmediate removes the old items now, so Reposition and MaxDepth see an empty
            // grid; Destroy would wait until the end of the frame.
            DestroyImmediate(child.gameObject);
        }
        grid.Reposition();
        maxDepth = Util.MaxDepth(grid.gameObject);
    }

    private void ShowContent(List<Poem> poems) {
        RemoveGrid();
        foreach (Poem poem in poems) {
            GameObject item = Instantiate(itemPrefab) as GameObject;
            item.name = poem.Id;
            Util.initGameObjectTransform(item, grid.gameObject);
            Util.AddDepth(item, maxDepth);
            poemButtonContral button = item.GetComponent<poemButtonContral>();
            button.target = target;
            button.method = method;
            button.Poem = poem;
        }
        grid.Reposition();
    }
}
