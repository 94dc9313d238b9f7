// The project's own static helpers for its content (local files of downloaded resources, product URLs, names).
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

	/// <summary>
	/// 商品详情资源包的地址（按平台）
	/// </summary>
	public static string getProductShowUrl(ProductShow productShow)
	{
		string systemType = Util.getSystemType();
		if (systemType.Equals("1"))
		{
			return productShow.AssetBundleIOSUrl;
		}
		if (systemType.Equals("2"))
		{
			return productShow.AssetBundleAndroidUrl;
		}
		return productShow.AssetBundlePcUrl;
	}

	/// <summary>
	/// 支付方式名称（统计用）
	/// </summary>
	public static string getPaySourceName(string paySource)
	{
		switch (paySource)
		{
			case "1":
				return "支付宝网页支付";
			case "2":
				return "网银支付";
			case "3":
				return "支付宝客户端支付";
			case "4":
				return "手机网页支付";
			default:
				return paySource;
		}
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
