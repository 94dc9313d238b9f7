using UnityEngine;

/// <summary>
/// Unity still calls the empty Update every frame while this is enabled.
/// </summary>
public class CharacterExtend : MonoBehaviour {
	public AudioClip voice;//汉字读音
	public Texture2D card;//卡片图片
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
