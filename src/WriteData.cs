// Table WriteData: a student's last handwriting of a character on this device (the strokes as a
// BinaryFormatter blob of Vector2Serializable[,]), one row per Sid and Cid; Id is assigned on insert.
using System;
using SimpleSQL;

[Serializable]
public class WriteData
{
	private int id;
	private string sid;
	private string cid;
	private string text;
	private string path;
	private byte[] data;
	private int createTime;

	public WriteData ()
	{
	}

	[PrimaryKey]
	public int Id{get{return id;}set{id = value;}}
	public string Sid{get{return sid;}set{sid = value;}}
	public string Cid{get{return cid;}set{cid = value;}}
	public string Text{get{return text;}set{text = value;}}
	[MaxLength(2000)]
	public string Path{get{return path;}set{path = value;}}
	public byte[] Data{get{return data;}set{data = value;}}
	public int CreateTime{get{return createTime;}set{createTime = value;}}
}
