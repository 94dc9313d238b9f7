// Downloads resources (saved on the device and logged through DBManager) and loads asset bundles into
// AssetBundleManager; reports to a target by SendMessage.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DownLoadBase : GlobalBase {

	public enum DownloadType {
		texture,
		productShow,
		poemRecord,
		poem
	}

	public bool isDownloading;
	public bool isLoading;
	public bool isShowLoading = true;

	/// <summary>
	/// 停止下载和加载
	/// </summary>
	public void Stop()
	{
		StopAllCoroutines();
		isDownloading = false;
		isLoading = false;
	}

	/// <summary>
	/// 下载图片（已下载则读本地文件），完成后将Texture2D发给target的callback
	/// </summary>
	public IEnumerator DownloadUrlTextureCoroutine(string url, GameObject target, string callback)
	{
		if (url == null || url == string.Empty)
		{
			yield break;
		}
		isDownloading = true;
		DBManager db = getDBManager();
		WWW www;
		if (db != null && db.checkIsDownload(url, DownloadType.texture, 0))
		{
			www = new WWW("file://" + db.getAssetPath(url));
			yield return www;
		}
		else
		{
			www = new WWW(url);
			yield return www;
			if (www.error == null && db != null)
			{
				db.saveDownloadResource(url, www, 0, null, DownloadType.texture);
			}
		}
		isDownloading = false;
		if (www.error != null)
		{
			Debug.Log(url + " " + www.error);
			yield break;
		}
		if (target != null)
		{
			target.SendMessage(callback, www.texture, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// 下载诗词内容（sourceType 9，已下载的新版本不再下载）和学生的录音（存到SZUtil.getRecordPath），完成后调用target的callback
	/// </summary>
	public IEnumerator DownloadPoemsCoroutine(List<DownloadUrl> urls, GameObject target, string callback, bool isShowLoading)
	{
		this.isShowLoading = isShowLoading;
		isDownloading = true;
		DBManager db = getDBManager();
		foreach (DownloadUrl url in urls)
		{
			bool isPoem = "9".Equals(url.SourceType);
			if (isPoem && db.checkIsDownload(url.Url, DownloadType.poem, url.Version))
			{
				continue;
			}
			WWW www = new WWW(url.Url);
			yield return www;
			if (www.error != null)
			{
				Debug.Log(url.Url + " " + www.error);
				isDownloading = false;
				ShowError(www.error);
				yield break;
			}
			if (isPoem)
			{
				db.saveDownloadResource(url.Url, www, url.Version, url.RefId, DownloadType.poem);
			}
			else
			{
				string path = SZUtil.getRecordPath(getStudentInfoManager().Student.Sid, url.RefId);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, www.bytes);
			}
		}
		isDownloading = false;
		if (target != null)
		{
			target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// 加载AssetBundle（有本地文件读本地）放入AssetBundleManager，键为url，完成后调用target的callback
	/// </summary>
	public IEnumerator LoadAssetbundlesByUrlsCoroutine(List<string> urls, GameObject target, string callback)
	{
		isLoading = true;
		DBManager db = getDBManager();
		foreach (string url in urls)
		{
			string path = db.getAssetPath(url);
			WWW www = new WWW(File.Exists(path) ? Util.getRealLoadPath(path) : url);
			yield return www;
			if (www.error != null)
			{
				Debug.Log(url + " " + www.error);
				isLoading = false;
				ShowError(www.error);
				yield break;
			}
			getAssetBundleManager().addAssetBundle(url, www.assetBundle);
		}
		isLoading = false;
		if (target != null)
		{
			target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// 下载商品详情资源包（已下载且版本不旧则跳过），完成后通知target的callback
	/// </summary>
	public IEnumerator DownloadGoodCoroutine(DownloadUrl url, GameObject target, string callback)
	{
		DBManager db = getDBManager();
		if (!db.checkIsDownload(url.Url, DownloadType.productShow, url.Version))
		{
			isDownloading = true;
			WWW www = new WWW(url.Url);
			yield return www;
			isDownloading = false;
			if (www.error != null)
			{
				Debug.Log(url.Url + " " + www.error);
				yield break;
			}
			db.saveDownloadResource(url.Url, www, url.Version, null, DownloadType.productShow);
		}
		target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// 加载资源包到AssetBundleManager（以url为键，优先读本地文件），完成后通知target的callback
	/// </summary>
	public IEnumerator LoadAssetbundleByUrlCoroutine(string url, GameObject target, string callback)
	{
		AssetBundleManager manager = getAssetBundleManager();
		if (manager.getAssetBundle(url) == null)
		{
			isLoading = true;
			string path = getDBManager().getAssetPath(url);
			WWW www = new WWW(path != string.Empty && File.Exists(path) ? "file://" + path : url);
			yield return www;
			isLoading = false;
			if (www.error != null)
			{
				Debug.Log(url + " " + www.error);
				yield break;
			}
			manager.addAssetBundle(url, www.assetBundle);
		}
		target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
	}
}
