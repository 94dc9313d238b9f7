// A sentence of a character or a day (server JSON): the whole text and its four sections.
using System;

[Serializable]
public class Sentence{
	private string text;
	private string section1;
	private string section2;
	private string section3;
	private string section4;

	public string Text{get{return text;}set{text = value;}}
	public string Section1{get{return section1;}set{section1 = value;}}
	public string Section2{get{return section2;}set{section2 = value;}}
	public string Section3{get{return section3;}set{section3 = value;}}
	public string Section4{get{return section4;}set{section4 = value;}}
	public string AssetBundlePcUrl{get;set;}
	public string AssetBundleAndroidUrl{get;set;}
	public string AssetBundleIOSUrl{get;set;}
	public int AssetBundleVersion{get;set;}
}
