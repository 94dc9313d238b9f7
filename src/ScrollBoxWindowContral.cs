// A window's scroll box: shows one content object (such as a product's downloaded detail) in its scroll view.
using UnityEngine;

public class ScrollBoxWindowContral : MonoBehaviour {

	public UIScrollView scrollView;
	GameObject content;

	public GameObject contentObject
	{
		get
		{
			return content;
		}
		set
		{
			if (content != null)
			{
				Destroy(content);
			}
			content = value;
			Util.initGameObjectTransform(content, scrollView.gameObject);
			Util.AddDepth(content, Util.MaxDepth(scrollView.gameObject));
			scrollView.ResetPosition();
		}
	}
}
