/*
 * Two data holders for orders. OrderRecord keeps one order's serial, prices, payment, contact,
 * shipping, state and receipt fields, all as strings behind plain get/set properties.
 * OrderRecordWithPage wraps a list of them with integer Page and Total values. Because prices,
 * times and flags are strings, any arithmetic, date or true/false use needs parsing by the caller.
 */
using UnityEngine;

public class OrderRecord{
	private string id;
	private string serial;
	private string sid;
	/// <summary>
	/// MarkPrice and Amount are text, and nothing here checks that they parse as numbers.
	/// </summary>
	private string markPrice;
	private string amount;
	private string boughtSource;
	private string payType;
	private string bankCode;
	private string products;
	private string contact;
	private string address;
	private string phone;
	private string postCode;
	private string expressId;
	private string expressCode;
	private string createTime;
	private string transationReceipt;
	private string state;
	private string dispatchState;
	/// <summary>
	/// IsShow is a string, not a bool, so test it by comparing its text.
	/// </summary>
	private string isShow;

	private string stand;

	public string Id
	{
		get{return id;}
		set{id = value;}
	}
	public string Serial
	{
		get{return serial;}
		set{serial = value;}
	}
	public string Sid{
		get{return sid;}
		set{sid = value;}
	}
	public string MarkPrice{
		get{return markPrice;}
		set{markPrice = value;}
	}
	public string Amount{
		get{return amount;}
		set{amount = value;}
	}
	public string BoughtSource{
		get{return boughtSource;}
		set{boughtSource = value;}
	}
	public string PayType{
		get{return payType;}
		set{payType = value;}
	}
	public string BankCode{
		get{return bankCode;}
		set{bankCode = value;}
	}
	public string Products{
		get{return products;}
		set{products = value;}
	}
	public string Contact{
		get{return contact;}
		set{contact = value;}
	}
	public string Address{
		get{return address;}
		set{address = value;}
	}
	public string Phone{
		get{return phone;}
		set{phone = value;}
	}
	public string PostCode{
		get{return postCode;}
		set{postCode = value;}
	}
	public string ExpressId{
		get{return expressId;}
		set{expressId = value;}	
	}
	public string ExpressCode{
		get{return expressCode;}
		set{expressCode = value;}
	}
	public string CreateTime{
		get{return createTime;}
		set{createTime = value;}
	}
	public string TransationReceipt{
		get{return transationReceipt;}
		set{transationReceipt = value;}
	}
	public string State{
		get{return state;}
		set{state = value;}
	}
	public string DispatchState{
		get{return dispatchState;}
		set{dispatchState = value;}
	}
	public string IsShow{
		get{return isShow;}
		set{isShow = value;}
	}
	public string Stand{
		get{return stand;}
		set{stand = value;}
	}
}

/// <summary>
/// One page of orders: the list plus a page number and total, and nothing here ties Total to the
/// list's Count.
/// </summary>
public class OrderRecordWithPage{
	private System.Collections.Generic.List<OrderRecord> orderRecordList;
	private int page;
	private int total;
	
	public System.Collections.Generic.List<OrderRecord> OrderRecordList
	{
		get{return orderRecordList;}
		set{orderRecordList=value;}
	}
	public int Page
	{
		get{return page;}
		set{page = value;}
	}
	public int Total
	{
		get{return total;}
		set{total = value;}
	}
}
