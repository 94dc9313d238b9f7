// The current advertisement (server JSON getAdvertisement): icon and image pictures and the link to open.
using UnityEngine;

public class Advertisement{
	private string iconUrl;
	private string imageUrl;
	private string openUrl;

	public string IconUrl{get{return iconUrl;}set{iconUrl = value;}}
	public string ImageUrl{get{return imageUrl;}set{imageUrl = value;}}
	public string OpenUrl{get{return openUrl;}set{openUrl = value;}}
}
