// Table Poem (and server JSON getPoemList): a poem to read and record.
using System;
using SimpleSQL;

[Serializable]
public class Poem
{
	private string id;
	private string type;
	private string title;
	private string coverUrl;
	private string isCharge;
	private string stand;

	/// <summary>
	/// SimpleSQL's generic queries need a public parameterless constructor to build rows.
	/// </summary>
	public Poem ()
	{
	}

	/// <summary>
	/// SimpleSQL maps Id as the table's primary key; it is a string, and PoemTypeListContral also
	/// names each list item by it.
	/// </summary>
	[PrimaryKey]
	public string Id{get{return id;}set{id = value;}}
	public string Type{get{return type;}set{type = value;}}
	public string Title{get{return title;}set{title = value;}}
	public string CoverUrl{get{return coverUrl;}set{coverUrl = value;}}
	public string IsCharge{get{return isCharge;}set{isCharge = value;}}
	public string Stand{get{return stand;}set{stand = value;}}
}
