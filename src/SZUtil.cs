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
	/// 学生录音文件路径：与MicphoneContral.SaveClip、DBManager.QueryPoemWithPage一致
	/// </summary>
	public static string getRecordPath(string sid, string poemId)
	{
		string filePath;
		if (Util.getSystemType().Equals("2") || Util.getSystemType().Equals("1"))
		{
			filePath = Path.Combine(Application.temporaryCachePath, sid);
		}
		else
		{
			filePath = Path.Combine(Application.streamingAssetsPath, sid);
		}
		return Path.Combine(Path.Combine(filePath, "Clips"), poemId + ".wav");
	}

	public static bool hasRecord(string sid, string poemId)
	{
		return File.Exists(getRecordPath(sid, poemId));
	}
}
