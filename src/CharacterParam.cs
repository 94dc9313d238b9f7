using UnityEngine;

/// <summary>
/// Public fields are set from outside; nothing here fills or checks them.
/// </summary>
public class CharacterParam : MonoBehaviour {
	public Texture2D regular;//英雄所使用的表情
	public Texture2D gameVisualize;//游戏可视化的原文
	public AudioClip voice;//汉字读音
	public AudioClip cardVoice;//卡片读音
	public Texture2D[] cardAni;
	public Texture2D[] writeTrendsImgs;//轨迹图片
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
