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
	/// 播放Resources中的声音：放入go的AudioSource并播放（调用者等待audio.isPlaying）
	/// </summary>
	public static void playSoundByResourcePath(GameObject go, string path)
	{
		go.GetComponent<AudioSource>().clip = Resources.Load(path) as AudioClip;
		go.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// 以音量volume播放Resources中的声音
	/// </summary>
	public static void playSoundByResourcePath(GameObject go, string path, int volume)
	{
		go.GetComponent<AudioSource>().volume = volume;
		playSoundByResourcePath(go, path);
	}

	/// <summary>
	/// 汉字基础资源包（读音、卡片）本平台的下载地址
	/// </summary>
	public static string getCharacterVoiceUrl(Character character)
	{
		return PlatformUrl(character.AssetBundlePcUrl, character.AssetBundleAndroidUrl, character.AssetBundleIOSUrl);
	}

	/// <summary>
	/// 按平台取地址："1" iOS，"2" Android，其他PC
	/// </summary>
	static string PlatformUrl(string pcUrl, string androidUrl, string iosUrl)
	{
		switch (Util.getSystemType())
		{
			case "1":
				return iosUrl;
			case "2":
				return androidUrl;
			default:
				return pcUrl;
		}
	}

	/// <summary>
	/// 汉字联想动画资源包本平台的下载地址
	/// </summary>
	public static string getCharacterGifsUrl(Character character)
	{
		return PlatformUrl(character.AssetBundleExPcUrl, character.AssetBundleExAndroidUrl, character.AssetBundleExIOSUrl);
	}

	/// <summary>
	/// 汉字情景资源包本平台的下载地址
	/// </summary>
	public static string getCharacterSituationUrl(Character character)
	{
		return PlatformUrl(character.AssetBundleSiPcUrl, character.AssetBundleSiAndroidUrl, character.AssetBundleSiIOSUrl);
	}

	/// <summary>
	/// 汉字书写资源包本平台的下载地址
	/// </summary>
	public static string getCharacterWriteUrl(Character character)
	{
		return PlatformUrl(character.AssetBundleWritePcUrl, character.AssetBundleWriteAndroidUrl, character.AssetBundleWriteIOSUrl);
	}

	public static string getPhraseVoiceUrl(Phrase phrase)
	{
		return phrase == null ? null : PlatformUrl(phrase.AssetBundlePcUrl, phrase.AssetBundleAndroidUrl, phrase.AssetBundleIOSUrl);
	}

	public static string getSentenceVoiceUrl(Sentence sentence)
	{
		return sentence == null ? null : PlatformUrl(sentence.AssetBundlePcUrl, sentence.AssetBundleAndroidUrl, sentence.AssetBundleIOSUrl);
	}

	/// <summary>
	/// 答对、答错的音效
	/// </summary>
	public static void PlayRight()
	{
		NGUITools.PlaySound((AudioClip)Resources.Load("Sound/Effects/right"));
	}

	public static void PlayWrong()
	{
		NGUITools.PlaySound((AudioClip)Resources.Load("Sound/Effects/wrong"));
	}
}
