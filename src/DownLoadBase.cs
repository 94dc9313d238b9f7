// Downloads resources (saved on the device and logged through DBManager) and loads asset bundles into
// AssetBundleManager; reports to a target by SendMessage. For now the texture download.
using System.Collections;
using UnityEngine;

public class DownLoadBase : GlobalBase {

	public enum DownloadType {
		texture,
		productShow,
		poemRecord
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
}
