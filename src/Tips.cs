// A tip shown by TipsWindowContral: its title, content and the size of its background.
using System;

[Serializable]
public class Tips
{
	private string title;
	private string content;
	private int width;
	private int height;

	public Tips ()
	{
	}

	public string Title{get{return title;}set{title = value;}}
	public string Content{get{return content;}set{content = value;}}
	public int Width{get{return width;}set{width = value;}}
	public int Height{get{return height;}set{height = value;}}
}
