// The project's own static helpers for its content (local files of downloaded resources).
using System.IO;
using UnityEngine;

public static class SZUtil
{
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

	/// <summary>
	/// 汉字笔顺（结构、写字）AssetBundle的地址（按平台），也是它在AssetBundleManager中的key
	/// </summary>
	public static string getCharacterWriteUrl(Character character)
	{
		switch (Util.getSystemType())
		{
			case "1":
				return character.AssetBundleWriteIOSUrl;
			case "2":
				return character.AssetBundleWriteAndroidUrl;
			default:
				return character.AssetBundleWritePcUrl;
		}
	}
}
