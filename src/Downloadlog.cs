// Table Downloadlog: the resources downloaded to this device (Url, Path, Name DES-encrypted in the table).
using System;
using SimpleSQL;

[Serializable]
public class Downloadlog
{
	private string type;
	private string url;
	private string path;
	private int version;
	private string name;
	private int downTime;

	public Downloadlog ()
	{
	}

	public string Type{get{return type;}set{type = value;}}
	[MaxLength(2000)]
	public string Url{get{return url;}set{url = value;}}
	[MaxLength(2000)]
	public string Path{get{return path;}set{path = value;}}
	public int Version{get{return version;}set{version = value;}}
	[MaxLength(2000)]
	public string Name{get{return name;}set{name = value;}}
	public int DownTime{get{return downTime;}set{downTime = value;}}
}
