/*
 * Controls a single message's life. Setting ShowContent sets the text and draw order. StartHide
 * waits showTime seconds, fades the message and its label to transparent over 0.2 seconds, then
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

public class StringMessageContral : MonoBehaviour {
	public UISprite background;//背景UISprite
	public UILabel content;//内容UILabel
	public float showTime; //显示总时间
	string showContent;
	public string ShowContent
	{
		get{ return showContent;}
		set{ 
			showContent = value; 
			content.text = showContent;
			background.type = UIBasicSprite.Type.Sliced;
			// Puts the label at depth 1000, just above the background at 999.
			content.depth = 1000;
			background.depth = 999;
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable()
	{
	}
	
	//开始表演隐藏
	public void StartHide()
	{
		StartCoroutine ("Hide");
	}
	
	IEnumerator Hide()
	{
		// Waits while showTime is still 0, so the countdown starts only once a time is set.
		while (showTime == 0)
		{
			yield return null;
		}
		yield return new WaitForSeconds(showTime);//显示showTime时间
		TweenAlpha ta = TweenAlpha.Begin (gameObject, 0.2f, 0.0f);//alpha到0
		TweenAlpha.Begin (content.gameObject, 0.2f, 0.0f);//alpha到0
		// When the fade ends, the tween calls DestroySelf on this object, which frees a grid slot.
		ta.callWhenFinished = "DestroySelf";
		ta.eventReceiver = gameObject;
	}
	
	void DestroySelf()
	{
		GameObject.Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
