using System;
using UnityEngine;

/// <summary>
/// Remove at platform.
/// </summary>
public class RemoveAtPlatform : MonoBehaviour
{
	//隐藏在什么平台下
	public string removeAt = "ios";
	//是否不显示
	public bool dontShow = false;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked every frame while active. Once deactivated, Update stops, so dontShow stays
		// true.
		if (Util.GetPlatform().Equals(this.removeAt)) 
		{
			this.gameObject.SetActive(false); 
			this.dontShow = true;
		} 
	}
}
