/*
 * Fetches one advertisement from the server each time the object is enabled and, when the reply
 * has code "1", downloads its icon and detail image into two NGUI textures. Each download callback
 * applies its texture and raises its own ready flag, and resourceReady turns true once both flags
 * are set. Update calls ShowOrHide every frame, which shows the icon only in the main scene while
 * resources are ready and hides both panels otherwise. The server reply and the downloads come
 * back through private methods named by strings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdvertisementManager : GlobalBase {

	public DataRequestBase dataRequestBase;
	public DownLoadBase downLoadBase;
	public DownLoadBase detailDownLoadBase;

	public GameObject iconObj;
	public GameObject detailObj;

	public UITexture iconSprite;
	public UITexture detailSprite;

	public bool resourceReady;
	public bool iconReady;
	public bool detailReady;

	/// <summary>
	/// Whichever setter runs second sets resourceReady: icon done first sees detailReady false and
	/// does nothing, then the detail callback sees iconReady true and sets it.
	/// </summary>
	private bool IconReady
	{
		set
		{
			iconReady = value;
			if(detailReady == true)
			{
				resourceReady = true;
			}

		}
		get
		{
			return iconReady;
		}
	}
	private bool DetailReady
	{
		set
		{
			detailReady = value;
			if(iconReady == true)
			{
				resourceReady = true;
			}

		}
		get
		{
			return detailReady;
		}
	}

	public bool hasDetail;
	public bool isShow;

	private Advertisement advertisement;
	public Advertisement Advertisement
	{
		set
		{
			advertisement = value;

			if(advertisement != null)
			{
				hasDetail = true;
				// The URL goes to the first OpenUrl found under detailObj, inactive children
				// included.
				if(advertisement.OpenUrl != null && advertisement.OpenUrl != string.Empty && detailObj.GetComponentsInChildren<OpenUrl>(true).Length > 0)
					detailObj.GetComponentsInChildren<OpenUrl>(true)[0].Url = advertisement.OpenUrl;

				List<string> urlList = new List<string>();

				if(advertisement.IconUrl != null && advertisement.IconUrl != string.Empty)
				{
					urlList.Add(advertisement.IconUrl);
				}
				if(advertisement.ImageUrl != null && advertisement.ImageUrl != string.Empty)
				{
					urlList.Add(advertisement.ImageUrl);
				}

				// The last argument names the private method below that receives the downloaded
				// texture.
				StartCoroutine(downLoadBase.DownloadUrlTextureCoroutine(advertisement.IconUrl, gameObject, "DownloadIconsFinish"));
				StartCoroutine(detailDownLoadBase.DownloadUrlTextureCoroutine(advertisement.ImageUrl, gameObject, "DownloadDetailFinish"));
			}
		}
		get
		{
			return advertisement;
		}
	}

	private void DownloadIconsFinish(Texture2D texture)
	{
		iconSprite.mainTexture = texture;
		
		// MakePixelPerfect sizes the widget to the texture, and the collider added after it lets
		// the widget take clicks.
		iconSprite.MakePixelPerfect ();
		NGUITools.AddWidgetCollider (iconSprite.gameObject);
		IconReady = true;
	}
	private void DownloadDetailFinish(Texture2D texture)
	{
		detailSprite.mainTexture = texture;
		detailSprite.MakePixelPerfect ();
		NGUITools.AddWidgetCollider (detailSprite.gameObject);
		DetailReady = true;
	}

	void OnEnable()
	{
		// Runs on every enable, so re-enabling the object asks the server again.
		CheckNewAdvertisement();
	}

	//check advertisement
	private void CheckNewAdvertisement()
	{
		Hashtable parameter = new Hashtable();
		
		parameter.Add("method", "getAdvertisement");
		parameter.Add("callBack", "CheckNewAdvertisementCallBack");
		
		// The reply arrives through the method named by the "callBack" entry.
		dataRequestBase.PostToServer<Advertisement>(gameObject, parameter, DataRequestBase.ServerType.Login, true, null);
	}
	private void CheckNewAdvertisementCallBack(Hashtable ret)
	{
		ServerMessage message = ret["message"] as ServerMessage;

		// Any code other than "1" clears resourceReady, so ShowOrHide keeps everything hidden.
		if(message.Code.Equals("1"))
		{
			Advertisement = ret["info"] as Advertisement;
		}
		else
		{
			resourceReady = false;
		}
	}

	public void ShowAdvertisement()
	{
		if(getScenesManager() == null)
			return;

		if(getScenesManager().nowScenesName == GlobalStaticParameter.SCENE_MAIN)
		{
			// The anchor's camera is set before activation so the icon is placed by the camera
			// that draws this layer.
			iconObj.GetComponent<UIAnchor>().uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
			iconObj.SetActive(true);
			isShow = true;
		}
		else
		{
			HideAdvertisement();
		}
	}

	public void ShowAdvertisementDetail()
	{
		if(hasDetail == true)
		{
			detailObj.SetActive(true);

			if(detailObj.GetComponent<AnimBase>() != null)
				detailObj.GetComponent<AnimBase>().PlayAnim();
		}
	}

	public void HideAdvertisementDetail()
	{
		if(detailObj.GetComponent<AnimBase>() != null)
			detailObj.GetComponent<AnimBase>().PlayBackAnim();
		else
			detailObj.SetActive(false);
	}

	public void HideAdvertisement()
	{
		detailObj.SetActive(false);
		iconObj.SetActive(false);
		isShow = false;
	}

	private void ShowOrHide()
	{
		if(resourceReady == false)
		{
			HideAdvertisement();
		}
		else if(getScenesManager() == null)
		{
			HideAdvertisement();
		}
		else
		{
			if(getScenesManager().nowScenesName == GlobalStaticParameter.SCENE_MAIN)
			{
				// The isShow check stops ShowAdvertisement running again on every frame once the
				// icon is up.
				if(isShow == false)
					ShowAdvertisement();
			}
			else
			{
				HideAdvertisement();
			}
		}
	}

	void Start ()
	{

	}
	
	void Update ()
	{
		ShowOrHide();
	}
}
