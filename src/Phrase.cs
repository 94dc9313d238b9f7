// A phrase of a character (server JSON, part of Character).
using System;

[Serializable]
public class Phrase{
	private string text;

	public string Text{get{return text;}set{text = value;}}
	public string AssetBundlePcUrl{get;set;}
	public string AssetBundleAndroidUrl{get;set;}
	public string AssetBundleIOSUrl{get;set;}
	public int AssetBundleVersion{get;set;}
}
