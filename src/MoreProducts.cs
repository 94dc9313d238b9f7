// Another product of the publisher (server JSON getMoreProducts): Type 1 = open ProductUrl, 2 = app to download.
using UnityEngine;

public class MoreProducts{
	private string id;
	private int type;
	private string coverUrl;
	private string detailUrl;
	private string productUrl;

	public string Id{get{return id;}set{id = value;}}
	public int Type{get{return type;}set{type = value;}}
	public string CoverUrl{get{return coverUrl;}set{coverUrl = value;}}
	public string DetailUrl{get{return detailUrl;}set{detailUrl = value;}}
	public string ProductUrl{get{return productUrl;}set{productUrl = value;}}
}
