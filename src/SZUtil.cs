// The project's own static helpers for its content (local files of downloaded resources).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class SZUtil
{
	/// <summary>
	/// 教材目录：书目id即DictCharacter、BookLesson中的Bid（1为常用字字典，不在其中）
	/// </summary>
	static readonly string[] bookNames = { "人教版一年级上册", "人教版一年级下册", "苏教版一年级上册", "苏教版一年级下册" };

	public static List<Book> GetBookList()
	{
		List<Book> list = new List<Book>();
		for (int i = 0; i < bookNames.Length; i++)
		{
			Book book = new Book();
			book.Id = i + 2;
			book.Name = bookNames[i];
			list.Add(book);
		}
		return list;
	}

	public static Book GetBook(string bid)
	{
		foreach (Book book in GetBookList())
		{
			if (book.Id.ToString() == bid)
			{
				return book;
			}
		}
		return null;
	}

	/// <summary>
	/// 检查下载的资源文件是否存在。url为下载日志中加密后的url；路径与DBManager.saveDownloadResource一致
	/// </summary>
	public static bool checkFileExistsWithUrl(string url, DownLoadBase.DownloadType type)
	{
		string realUrl = Util.decryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, url);
		string filepath = Path.Combine(Util.GetResourceSavePath(), "AssetBundle");
		filepath = Util.GetChildPathByDownloadType(filepath, type);
		string filename;
		if (type == DownLoadBase.DownloadType.texture)
		{
			filename = Path.Combine(filepath, Util.UrlEncode(Util.getFileNameFromUrl(realUrl)));
		}
		else
		{
			filename = Path.Combine(filepath, Util.getFileNameFromUrl(realUrl));
		}
		string path = filename;
		if (type != DownLoadBase.DownloadType.poemRecord && filename.LastIndexOf(".") > 0)
		{
			path = filename.Substring(0, filename.LastIndexOf("."));
		}
		return File.Exists(path);
	}

	/// <summary>
	/// 汉字基础资源包（读音、卡片）本平台的下载地址
	/// </summary>
	public static string getCharacterVoiceUrl(Character character)
	{
		switch (Util.getSystemType())
		{
			case "1":
				return character.AssetBundleIOSUrl;
			case "2":
				return character.AssetBundleAndroidUrl;
			default:
				return character.AssetBundlePcUrl;
		}
	}
}
