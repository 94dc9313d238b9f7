// A student's shipping address: shown and edited by a form whose fields carry these names, posted to the server.
using UnityEngine;

public class ExpressAddress{
	private string id;
	private string sid;
	private string contact;
	private string phone;
	private string address;
	private string postCode;

	public string Id{get{return id;}set{id = value;}}
	public string Sid{get{return sid;}set{sid = value;}}
	public string Contact{get{return contact;}set{contact = value;}}
	public string Phone{get{return phone;}set{phone = value;}}
	public string Address{get{return address;}set{address = value;}}
	public string PostCode{get{return postCode;}set{postCode = value;}}
}
