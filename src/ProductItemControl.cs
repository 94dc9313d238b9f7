/*
 * Product tile that shows its cover and a title colour by Type, and opens the detail window at its
 * own place in the shared list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProductItemControl : MonoBehaviour {
	public ResultBase result;
	public DownloadTextureAndSave texture;
	public UISprite titleSprite;
	public Color productColor;
	public Color appColor;
	public ShowObject showDetail;
	public List<MoreProducts> list;
	private MoreProducts data;
	public MoreProducts Data {
		get {
			return data;
		}
		set {
			data = value;
			result.Data = value;
			texture.Url = data.CoverUrl;
			if (data.Type == 1) {
				titleSprite.color = productColor;
			} else if(data.Type == 2) {
				titleSprite.color = appColor;
			}
		}
	}
	public void ShowDetail() {
		int index = -1;
		foreach(MoreProducts mp in list) {
			index++;
			if(mp.Id == data.Id) {
				break;
			}
		}
		// If no Id matched, index rests on the last entry, so the Id check catches it; an empty
		// list leaves -1. E.g. ids a, b, c with data b give 1.
		if(index == -1 || list[index].Id != data.Id) {
			return;
		}
		GameObject go = showDetail.Show();
		go.GetComponent<ProductDetailWindowControl>().list = list;
		go.GetComponent<ProductDetailWindowControl>().Index = index;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
