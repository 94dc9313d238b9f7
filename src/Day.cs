// Table Day (and server JSON): a day of the course; IsCharge is DES("Name:value") in the table.
using System;
using SimpleSQL;

[Serializable]
public class Day
{
	private string id;
	private string name;
	private string sort;
	private string isCharge;

	public Day ()
	{
	}

	[PrimaryKey]
	public string Id{get{return id;}set{id = value;}}
	public string Name{get{return name;}set{name = value;}}
	public string Sort{get{return sort;}set{sort = value;}}
	public string IsCharge{get{return isCharge;}set{isCharge = value;}}
}
