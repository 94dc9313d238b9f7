// A picture from a URL: setting Url downloads it (kept on the device, see DownLoadBase) and shows it on this
// object's UITexture.
using UnityEngine;

public class DownloadTextureAndSave : DownLoadBase {

	public UITexture uiTexture;
	string url;

	public string Url
	{
		get
		{
			return url;
		}
		set
		{
			url = value;
			StartCoroutine(DownloadUrlTextureCoroutine(url, this.gameObject, "ShowTexture"));
		}
	}

	void ShowTexture(Texture2D texture)
	{
		if (uiTexture == null)
		{
			uiTexture = GetComponent<UITexture>();
		}
		uiTexture.mainTexture = texture;
	}
}
