/*
 * Fetches the product list from the server, caches it, and hands either the whole list or one page
 * of it to a caller by SendMessage. Only one request runs at a time: isRequesting makes later
 * coroutines wait each frame. The callback target, method name, page and limit are shared fields
 * that describe that single pending request and are cleared once it is answered. Later calls are
 * served from the cached list without a network request, while OnEnable always refetches and
 * replaces the cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MoreProductsManager : GlobalBase {
	public List<MoreProducts> moreProductsList;

	public DataRequestBase dataRequestBase ;
	public GameObject callBack ;
	public string callBackMethod ;
	public bool isRequesting;
	private int page;
	private int limit;
	public MoreProductsManager(){
	
	}
	/// <summary>
	/// 一次性获取产品列表
	/// </summary>
	/// <returns>The more product list.</returns>
	/// <param name="target">Target.</param>
	/// <param name="method">Method.</param>
	public Coroutine getMoreProductList(GameObject target,string method){
		return StartCoroutine(getMoreProductListCoroutine(target,method));
	}
	private IEnumerator getMoreProductListCoroutine(GameObject target,string method){
		// Polls once per frame until the pending request clears isRequesting, so callers are
		// served in turn.
		while(isRequesting){//静态等待前面的请求
			yield return null;
		}
		callBack = target;
		callBackMethod = method;
		isRequesting = true;
		// A non-empty cache answers at once; an empty or missing list triggers a fetch.
		if(moreProductsList!=null && moreProductsList.Count>0){//如果之前已经初始化
			this.SendBack(moreProductsList);
			isRequesting = false;
			yield break;
		}
		Hashtable data = new Hashtable();
		data.Add("method","getMoreProducts");
		// The whole-list request is answered by getMoreProductsPageCallBack, and the paged one
		// below by getMoreProductsCallBack.
		data.Add("callBack","getMoreProductsPageCallBack");  
		dataRequestBase.PostToServer<List<MoreProducts>>(this.gameObject,data,DataRequestBase.ServerType.Login,true);
	}
	/// <summary>
	/// 按页分段获取产品列表
	/// </summary>
	/// <returns>The more product list by page.</returns>
	/// <param name="target">Target.</param>
	/// <param name="method">Method.</param>
	/// <param name="mLimit">m limit.</param>
	public Coroutine getMoreProductListByPage(GameObject target,string method,int mPage,int mLimit){
		return StartCoroutine(getMoreProductListByPageCoroutine(target,method,mPage,mLimit));
	}
	private IEnumerator getMoreProductListByPageCoroutine(GameObject target,string method,int mPage,int mLimit){
		while(isRequesting){//静态等待前面的请求
			yield return null;
		}
		callBack = target;
		callBackMethod = method;
		page = mPage;
		limit = mLimit;
		isRequesting = true;

		if(moreProductsList!=null && moreProductsList.Count>0){//如果之前已经初始化，直接数组切片实现按页返回
			List<MoreProducts> list = new List<MoreProducts>();
			// Pages start at 1. With 23 products, limit 10 and page 3, from is 20, items 20 to 22
			// are returned and Total is ceil(23/10) = 3 pages. A page past the end yields an empty
			// list.
			int from = (page-1)*limit;
			for(int i = from ; i<moreProductsList.Count && i < (from+limit) ; i++){
				list.Add(moreProductsList[i]);
			}
			MoreProductsWithPage ret = new MoreProductsWithPage();
			ret.Total = Mathf.CeilToInt(float.Parse(moreProductsList.Count.ToString())/float.Parse(limit.ToString()));
			ret.Page = page;
			ret.List = list;
			SendPageBack(ret);
			isRequesting = false;
			yield break;
		}
		Hashtable data = new Hashtable();
		data.Add("method","getMoreProducts");
		data.Add("callBack","getMoreProductsCallBack");  
		dataRequestBase.PostToServer<List<MoreProducts>>(this.gameObject,data,DataRequestBase.ServerType.Login,true);
	}
	/// <summary>
	/// 如果第二次显示则强制刷新一次
	/// </summary>
	void OnEnable(){
		// Marks a request as pending so that coroutines started meanwhile wait for this refresh;
		// with no caller stored, its reply only updates the cache.
		this.isRequesting = true;
		Hashtable data = new Hashtable();
		data.Add("method","getMoreProducts");
		data.Add("callBack","getMoreProductsCallBack");  
		dataRequestBase.PostToServer<List<MoreProducts>>(this.gameObject,data,DataRequestBase.ServerType.Login,true);
	}
	/// <summary>
	/// 产品列表回调
	/// </summary>
	/// <param name="ret">Ret.</param>
	private void getMoreProductsCallBack(Hashtable ret){
		ServerMessage msg = ret["message"] as ServerMessage;
		if (msg.Code.Equals("1")){
			List<MoreProducts> list = ret["info"] as List<MoreProducts>;
			// The server result replaces the cache even when it is null or empty.
			this.moreProductsList = list;

			if(moreProductsList!=null && moreProductsList.Count>0){//如果之前已经初始化，直接数组切片实现按页返回
				List<MoreProducts> array = new List<MoreProducts>();
				int from = (page-1)*limit;
				for(int i = from ; i<moreProductsList.Count && i < (from+limit) ; i++){
					array.Add(moreProductsList[i]);
				}
				MoreProductsWithPage ret1 = new MoreProductsWithPage();
				ret1.Total = Mathf.CeilToInt(float.Parse(moreProductsList.Count.ToString())/float.Parse(limit.ToString()));
				ret1.Page = page;
				ret1.List = array;
				SendPageBack(ret1);
			}else{
				this.SendPageBack(null);
			}
		}else{
			// A failed reply reaches SendPageBack with null, which clears the stored caller
			// without notifying it.
			this.SendPageBack(null);
		}
		isRequesting = false;
	}
	/// <summary>
	/// 产品列表回调
	/// </summary>
	/// <param name="ret">Ret.</param>
	private void getMoreProductsPageCallBack(Hashtable ret){
		ServerMessage msg = ret["message"] as ServerMessage;
		if (msg.Code.Equals("1")){
			List<MoreProducts> list = ret["info"] as List<MoreProducts>;
			this.moreProductsList = list;
			this.SendBack(moreProductsList);
		}else{
			this.SendBack(null);
		}
		isRequesting = false;
	}
	/// <summary>
	/// 发送回调信息
	/// </summary>
	/// <param name="list">List.</param>
	private void SendBack(List<MoreProducts> list){
		// Delivers only a non-null list, but clears the stored caller in every case so the next
		// request starts fresh. DontRequireReceiver avoids an error when the target has no such
		// method.
		if(callBack!=null && callBackMethod != string.Empty){
			Debug.Log(list);
			if(list!=null){
				callBack.SendMessage(callBackMethod,list,SendMessageOptions.DontRequireReceiver);
			}
			callBack = null;
			callBackMethod = string.Empty;
		}
	}
	private void SendPageBack(MoreProductsWithPage ret){
			if(callBack!=null && callBackMethod != string.Empty){
				if(ret!=null){
					callBack.SendMessage(callBackMethod,ret,SendMessageOptions.DontRequireReceiver);
				}
			// Resets the paging state together with the caller once the request is answered.
			page =  0;
			limit = 0;
				callBack = null;
				callBackMethod = string.Empty;
			}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
