using UnityEngine;

public class OpenUrl : MonoBehaviour {

	public string url;

	// Use this for initialization
	void Start () {
	
	}

	public string Url
	{
		get
		{
			return url;
		}
		// The value must not be null, because Equals is called on it, and this object needs a
		// BoxCollider. An empty URL disables the collider.
		set
		{
			url = value;
			if(url.Equals(string.Empty))
			{
				GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				GetComponent<BoxCollider>().enabled = true;
			}
		}
	}
	
	public void Open()
	{
		// The public field can be assigned without going through the setter, so null is checked
		// again here.
		if(url!=null && !url.Equals(string.Empty))
		{
			Application.OpenURL(url);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
