using UnityEngine;

public class TipsWindowContral : MonoBehaviour {

	public UISprite background;
	public UILabel title;
	public UILabel content;
	private Tips tip;
	
	public Tips Tip {
		get {
			return tip;
		}
		// The value is stored first, so assigning null leaves tip null and then throws at
		// tip.Title.
		set {
			tip = value;
			title.text = tip.Title;
			content.text = tip.Content;
			background.SetDimensions(tip.Width , tip.Height);
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
