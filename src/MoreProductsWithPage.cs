// One page of the publisher's other products (built by MoreProductsManager): page, page count, items.
using System.Collections.Generic;
using UnityEngine;

public class MoreProductsWithPage{
	private int total;
	private int page;
	private List<MoreProducts> list;

	public int Total{get{return total;}set{total = value;}}
	public int Page{get{return page;}set{page = value;}}
	public List<MoreProducts> List{get{return list;}set{list = value;}}
}
