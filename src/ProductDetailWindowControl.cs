/*
 * Detail window that browses a list of products one at a time. Setting Index picks that product;
 * the NowProduct setter passes it to resultBase, loads the cover and detail images, and chooses
 * the button's sprite and click action by product Type. Pre and Next wrap around the ends of the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
public class ProductDetailWindowControl : MonoBehaviour {
	public List<MoreProducts> list;
	public MoreProducts nowProduct;
	public ResultBase resultBase;
	public DownloadTextureAndSave iconTexture;
	public DownloadTextureAndSave detailTexture;
	public ShowObject showDownload;
	public UISprite buttonSprite;
	public UIButton button;
	public int index = -1;
	public int Index {
		get {
			return index;
		}
		set {
			index = value;
			if (list.Count>index){
				NowProduct = list[index];			
			}
		}
	}
	public MoreProducts NowProduct {
		get {
			return nowProduct;
		}
		set {
			nowProduct = value;
			resultBase.Data = nowProduct;
			List<EventDelegate> onClick;
			// Type 1 opens ProductUrl; type 2 opens the download window when Util.getSystemType()
			// is "2", else the URL; other types keep the previous button sprite and action.
			if (nowProduct.Type == 1) {
				buttonSprite.spriteName = "淘宝购买";
				onClick = new List<EventDelegate>();
				onClick.Add(new EventDelegate(this,"OpenUrl"));
				button.onClick = onClick;
			} else if (nowProduct.Type == 2) {
				buttonSprite.spriteName = "下载安装";
				if (Util.getSystemType().Equals("2")) {
					onClick = new List<EventDelegate>();
					onClick.Add(new EventDelegate(this,"OpenDownloadAndInstallWindow"));
					button.onClick = onClick;
				} else {
					onClick = new List<EventDelegate>();
					onClick.Add(new EventDelegate(this,"OpenUrl"));
					button.onClick = onClick;
				}
			}
			iconTexture.Url = nowProduct.CoverUrl;
			detailTexture.Url = nowProduct.DetailUrl;
		}
	}
	public void OpenUrl() {
		Application.OpenURL(nowProduct.ProductUrl);
	}
	public void OpenDownloadAndInstallWindow() {
		GameObject go = showDownload.Show();
		go.GetComponent<DownloadInstallWindowControl>().Url = nowProduct.ProductUrl;
	}
	/// <summary>
	/// E.g. with 3 products, Pre from 0 goes to 2 and Next from 2 goes to 0.
	/// </summary>
	public void Pre() {
		if (index - 1 < 0) {
			Index = list.Count - 1;
		} else {
			Index--;
		}
	}
	public void Next() {
		if (index + 1 >= list.Count) {
			Index = 0;
		} else {
			Index++;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
