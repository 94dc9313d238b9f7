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
}
