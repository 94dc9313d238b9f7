// Table ProductInfo (and server JSON getProductInfoList): a text page of the product, by Code ("help", "contactUS").
using System;
using SimpleSQL;

[Serializable]
public class ProductInfo
{
	private string id;
	private string pid;
	private string code;
	private string clientType;
	private string content;
	private string isEffect;
	private string version;

	public ProductInfo ()
	{
	}

	[PrimaryKey]
	public string Id{get{return id;}set{id = value;}}
	public string Pid{get{return pid;}set{pid = value;}}
	public string Code{get{return code;}set{code = value;}}
	public string ClientType{get{return clientType;}set{clientType = value;}}
	[MaxLength(2000)]
	public string Content{get{return content;}set{content = value;}}
	public string IsEffect{get{return isEffect;}set{isEffect = value;}}
	public string Version{get{return version;}set{version = value;}}
}
