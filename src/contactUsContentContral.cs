/*
 * Each time it is enabled, clears a label and fills it with the "contactUS" product info from
 * remoteDataManager. The query gets this gameObject and the GetContent name; a null result leaves
 * the label empty, and a UnityException is only logged.
 */
using UnityEngine;
using JsonFx.Json;

public class contactUsContentContral : MonoBehaviour
{
		public UILabel content;
		public RemoteDataManager remoteDataManager;

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnEnable ()
		{
				content.text = string.Empty;
				GetContent ();
		}

		void GetContent ()
		{
				ProductInfo data = null;
				try {
						data = remoteDataManager.QueryProductInfo ("contactUS", gameObject, "GetContent");
				} catch (UnityException e) {
						Debug.Log (e.Message);
						return;
				}

				if (data != null) {
						ShowContent (data);
				}
		}

		void ShowContent (ProductInfo productInfo)
		{
				// The content is wrapped in black NGUI markup over a white base colour.
				content.color = Color.white;
				content.text = "[000000]" + productInfo.Content + "[-]";
				// The scroll reset runs only when a child UIScrollView exists, and moves the view
				// back to its start.
				if (GetComponentInChildren<UIScrollView> () != null) {
						GetComponentInChildren<UIScrollBar> ().value = 0;
						GetComponentInChildren<UIScrollBar> ().ForceUpdate ();
						GetComponentInChildren<UIScrollView> ().OnScrollBar ();
						GetComponentInChildren<UIScrollView> ().UpdatePosition ();
				}
		}
}
