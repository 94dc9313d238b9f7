/*
 * Paged list of more products, six per page. Setting NowPage runs ShowPage; this happens on enable
 * with page 1, and through NextPage and PrePage. ShowPage restarts ShowAllCoroutine, which fetches
 * the full product list and then the current page, waiting on the manager's isRequesting flag
 * after each while the loading object is shown. The NowMoreProductsWithPage setter either fills
 * the grid, page display and buttons, or, for null, shows the empty state and clears the grid.
 * Each item gets the full product list and this object as its detail parent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoreProductListControl : GlobalBase {
	public UIGrid grid;
	public GameObject itemPrefab;

	public PageBase pageBase;
	
	public GameObject preButton;
	public GameObject nextButton;

	public GameObject loadingObj;

	private int pageLimit=6;

	private MoreProductsWithPage nowMoreProductsWithPage;

	public GameObject ListObj;
	public GameObject noMessageObj;

	List<MoreProducts> productList;


	int totalPage;
	int nowPage;

	int maxDepth;

	public MoreProductsWithPage NowMoreProductsWithPage{
		get{
			return nowMoreProductsWithPage;
		}
		set{
			nowMoreProductsWithPage=value;
			if (nowMoreProductsWithPage!=null) {
				noMessageObj.SetActive(false);
				ListObj.SetActive(true);

				totalPage=nowMoreProductsWithPage.Total;
				nowPage=nowMoreProductsWithPage.Page;
				SetPage(nowPage,totalPage);
				
				// Both buttons are shown first and then hidden at the ends; page 1 of 1 hides
				// both.
				preButton.SetActive(true);
				nextButton.SetActive(true);
				if (nowPage==1) {
					preButton.SetActive(false);
				}
				if (nowPage==totalPage) {
					nextButton.SetActive(false);
				}
				ShowContent(nowMoreProductsWithPage.List);
			}else {
				noMessageObj.SetActive(true);
				ListObj.SetActive(false);
				
				// The empty state shows 0/0 and hides both buttons.
				totalPage=0;
				nowPage=0;
				SetPage(nowPage,totalPage);
				preButton.SetActive(false);
				nextButton.SetActive(false);
				RemoveGrid();
			}
		}
	}
	
	public int NowPage {
		get {
			return nowPage;
		}
		set {
			nowPage=value;
			ShowPage();
		}
	}
	

	private void SetPage(int page,int total) {
		
        pageBase.ShowPage(page, total);

		
	}

	void Start () {
		// The empty state is shown until the setter receives page data.
		noMessageObj.SetActive(true);
		ListObj.SetActive(false);

		
		ExternalInterfaceUtil.PageBegin ("更多产品");

	}

	void OnDestroy() {
		ExternalInterfaceUtil.PageEnd ("更多产品");
	}

	// Update is called once per frame
	void Update () {
	
	
	}

	void OnEnable() {
		NowPage=1;

	}

	public void NextPage () {
		if (nowMoreProductsWithPage==null) {
			return;
		}
		
		if (nowPage+1>nowMoreProductsWithPage.Total) {
			return;
		}
		// Goes through the NowPage setter, which reloads the page.
		NowPage++;
	}
	public void PrePage () {
		
		if (nowPage-1<=0) {
			return;
		}
		NowPage--;
		
	}

	void RemoveGrid ()
	{
		foreach (Transform item in grid.GetChildList()) {
			DestroyImmediate (item.gameObject);
		}
		grid.Reposition ();
        // maxDepth is taken after clearing, so new items are offset from the widgets that remain.
        maxDepth = Util.MaxDepth(grid.gameObject);
	}
	
	/// <summary>
	/// Adds an item to the grid.
	/// </summary>
	void AddToGrid (MoreProducts data)
	{
		GameObject g = Instantiate(itemPrefab) as GameObject;
		
		Util.initGameObjectTransform(g, grid.gameObject);
        Util.AddDepth(g, maxDepth);
        g.GetComponent<ProductItemControl>().Data = data;
		// Every item shares the same full product list set by SetAllData.
		g.GetComponent<ProductItemControl>().list =productList;

		g.GetComponent<ProductItemControl>().showDetail.parentObj=gameObject;
	}
	
	void ShowContent (List<MoreProducts> datas)
	{
		RemoveGrid ();

		foreach (MoreProducts item in datas) {
			
			AddToGrid (item);
			grid.Reposition ();
			
		}
		
	}

	public void ShowPage ()
	{	
		// Stops any load still running before starting a new one, so only the latest page's
		// coroutine keeps going.
		StopAllCoroutines ();
		StartCoroutine("ShowAllCoroutine");
		
	}

	/// <summary>
	/// Fetches only the current page, then hides the loading object.
	/// </summary>
	IEnumerator ShowPageCoroutine(){
		yield return getMoreProductsManager().getMoreProductListByPage(gameObject,"SetPageData",nowPage,pageLimit);
		
		loadingObj.SetActive(false);
	}

	/// <summary>
	/// Overload that receives a page of results.
	/// </summary>
	void SetPageData(MoreProductsWithPage param) {
		NowMoreProductsWithPage=param;
		
	}

	/// <summary>
	/// Parameterless overload; it clears the data and so shows the empty state.
	/// </summary>
	void SetPageData() {
		
		NowMoreProductsWithPage=null;
	}

	IEnumerator ShowAllCoroutine(){
		loadingObj.SetActive(true);
		yield return getMoreProductsManager().getMoreProductList(gameObject,"SetAllData");
		
		// The page request starts only once the full-list request has finished, so productList is
		// set before items are built.
		while (getMoreProductsManager().isRequesting) {
			yield return null;
		}
		
		yield return getMoreProductsManager().getMoreProductListByPage(gameObject,"SetPageData",nowPage,pageLimit);
		
		while (getMoreProductsManager().isRequesting) {
			yield return null;
		}


		loadingObj.SetActive(false);
	}

	/// <summary>
	/// Stores the full list handed to each product item.
	/// </summary>
	void SetAllData(List<MoreProducts> param) {
		productList=param;
	}

	/// <summary>
	/// Parameterless overload that clears the stored list.
	/// </summary>
	void SetAllData() {
		
		productList=null;
	}
	
}
