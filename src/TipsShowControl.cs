/*
 * Cycles a label through a fixed list of tips, advancing each time changeTime seconds of frame
 * time add up.
 */
using UnityEngine;

public class TipsShowControl : MonoBehaviour {

	public UILabel showLabel;
	string[] tips = new string[]{"家长消息：您可以在常用字课堂/字典中，做自助辅导练习。","家长消息：您可以在常用字课堂/字典中学习更多的汉字内容。"};
	public int nowShow = -1;

	public float changeTime = 5f;
	public float timeFlag = 0f;

	public void ShowTips(){
		// A negative or last index wraps to 0; with two tips the order is 0, 1, 0, 1.
		if (nowShow < 0 || nowShow == tips.Length - 1)
			nowShow = 0;
		else
			nowShow++;
		showLabel.text = tips [nowShow];
	}

	// Use this for initialization
	void Start () {
		timeFlag = 0.0F;
	}
	
	// Update is called once per frame
	void Update () {
		timeFlag += Time.deltaTime;
		if (timeFlag >= changeTime) {
			ShowTips();
			timeFlag = 0;
		}
	}
}
