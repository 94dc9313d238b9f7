/*
 * Holds everything kept about one Chinese character: its ID, glyph, pinyin, stroke count, lesson
 * content and timings, and four groups of asset bundle sources (plain, Ex, Write, Si). Each group
 * has a URL and a Raw URL for PC, Android and iOS, plus an integer version. Every field is reached
 * through a plain get/set property, and Id is marked as the SimpleSQL primary key. Clone builds a
 * copy by pairing each property's getter with its setter through reflection.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SimpleSQL;

[SerializableAttribute] //声明该类为可序列化类   
public class Character : ICloneable {
	private string id;//汉字ID
    private string source;//汉字
    private string spell;//拼音
    private int strokes;//笔画数
	/// <summary>
	/// No property exposes these three bundle fields, so both constructors leave them null and
	/// Clone does not carry them into the copy.
	/// </summary>
	private AssetBundle assetBundle;
	private AssetBundle assetBundleEx;//读
	private AssetBundle assetBundleWrite;//写
	//PC端AssetBundle源文件路径
	private string assetBundlePcUrl;
	/// <summary>
	/// Together with assetBundlePcUrl, these give a normal and a Raw URL per platform for each of
	/// the plain, Ex and Write bundle groups.
	/// </summary>
	private string assetBundleAndroidUrl;
	private string assetBundleIOSUrl;
	private string assetBundleExPcUrl;
	private string assetBundleExAndroidUrl;
	private string assetBundleExIOSUrl;
	private string assetBundlePCRawUrl;
	private string assetBundleAndroidRawUrl;
	private string assetBundleIOSRawUrl;
	private string assetBundleExPCRawUrl;
	private string assetBundleExAndroidRawUrl;
	private string assetBundleExIOSRawUrl;
	private string assetBundleWritePcUrl;
	private string assetBundleWriteAndroidUrl;
	private string assetBundleWriteIOSUrl;
	private string assetBundleWritePCRawUrl;
	private string assetBundleWriteAndroidRawUrl;
	private string assetBundleWriteIOSRawUrl;
	
	/// <summary>
	/// The Si group has the same platform and Raw layout, but the long constructor takes none of
	/// it, so these start null and the version 0 until set through properties.
	/// </summary>
	private string assetBundleSiPcUrl;
	private string assetBundleSiAndroidUrl;
	private string assetBundleSiIOSUrl;
	private string assetBundleSiPCRawUrl;
	private string assetBundleSiAndroidRawUrl;
	private string assetBundleSiIOSRawUrl;
	private int assetBundleSiVersion;
	
	/// <summary>
	/// One integer version per bundle group; the long constructor sets these three.
	/// </summary>
	private int assetBundleVersion;
	private int assetBundleExVersion;
	private int assetBundleWriteVersion;
	
    private string explain;//详解
    private Phrase phrase;//词组
	private List<Phrase> phrases;//同音词
    private Sentence sentence;//场景句型
    private string writeTrendsImgsFile;//笔顺轨迹图片目录
	private string cardAniFile;//字卡动画图片目录
    private int totalTime;//课程总时长(s)
    private int cardTime;//个人学习时长

	/// <summary>
	/// Clone relies on this parameterless constructor for the blank copy, and every field keeps its
	/// default of null or 0.
	/// </summary>
	public Character(){

	}
	/// <summary>
	/// Assigns identity, text, the plain, Ex and Write URLs with their versions, and lesson
	/// content. The Si fields and AssetBundle fields are not parameters and stay at their defaults.
	/// Phrase, the Phrases list and Sentence are stored by reference, not copied.
	/// </summary>
	public Character(string id, string source, string spell, int strokes, string assetBundlePcUrl, string assetBundleAndroidUrl, string assetBundleIOSUrl, string assetBundleExPcUrl, string assetBundleExAndroidUrl, string assetBundleExIOSUrl, string assetBundlePCRawUrl, string assetBundleAndroidRawUrl,string assetBundleIOSRawUrl, string assetBundleExPCRawUrl, string assetBundleExAndroidRawUrl, string assetBundleExIOSRawUrl, string assetBundleWritePcUrl, string assetBundleWriteAndroidUrl, string assetBundleWriteIOSUrl, string assetBundleWritePCRawUrl, string assetBundleWriteAndroidRawUrl, string assetBundleWriteIOSRawUrl,int assetBundleVersion, int assetBundleExVersion,int assetBundleWriteVersion, string explain, Phrase phrase, List<Phrase> phrases, Sentence sentence, string writeTrendsImgsFile, string cardAniFile, int totalTime, int cardTime) {
		this.id = id;
        this.source = source;
        this.spell = spell;
        this.strokes = strokes;
        this.assetBundlePcUrl = assetBundlePcUrl;
		this.assetBundleAndroidUrl = assetBundleAndroidUrl;
		this.assetBundleIOSUrl = assetBundleIOSUrl;
		this.assetBundleExPcUrl = assetBundleExPcUrl;
		this.assetBundleExAndroidUrl = assetBundleExAndroidUrl;
		this.assetBundleExIOSUrl = assetBundleExIOSUrl;
		this.assetBundlePCRawUrl = assetBundlePCRawUrl;
		this.assetBundleAndroidRawUrl = assetBundleAndroidRawUrl;
		this.assetBundleIOSRawUrl = assetBundleIOSRawUrl;
		this.assetBundleExPCRawUrl = assetBundleExPCRawUrl;
		this.assetBundleExAndroidRawUrl = assetBundleExAndroidRawUrl;
		this.assetBundleExIOSRawUrl = assetBundleExIOSRawUrl;
		this.assetBundleWritePcUrl = assetBundleWritePcUrl;
		this.assetBundleWriteAndroidUrl = assetBundleWriteAndroidUrl;
		this.assetBundleWriteIOSUrl = assetBundleWriteIOSUrl;
		this.assetBundleWritePCRawUrl = assetBundleWritePCRawUrl;
		this.assetBundleWriteAndroidRawUrl = assetBundleWriteAndroidRawUrl;
		this.assetBundleWriteIOSRawUrl = assetBundleWriteIOSRawUrl;
		
		this.assetBundleVersion = assetBundleVersion;
		this.assetBundleExVersion = assetBundleExVersion;
		this.assetBundleWriteVersion = assetBundleWriteVersion;
		
        this.explain = explain;
        this.phrase = phrase;
		this.phrases = phrases;
        this.sentence = sentence;
        this.writeTrendsImgsFile = writeTrendsImgsFile;
        this.cardAniFile = cardAniFile;
        this.totalTime = totalTime;
        this.cardTime = cardTime;
    }

	/// <summary>
	/// Clone finds these Ex accessors, like every other property, through their get_ and set_
	/// names, so a renamed property is still copied if it keeps both accessors.
	/// </summary>
	public string AssetBundleExPcUrl{
		get{return assetBundleExPcUrl;}
		set{assetBundleExPcUrl = value;}
	}
	public string AssetBundleExAndroidUrl{
		get{return assetBundleExAndroidUrl;}
		set{assetBundleExAndroidUrl = value;}
	}
	public string AssetBundleExIOSUrl{
		get{return assetBundleExIOSUrl;}
		set{assetBundleExIOSUrl = value;}
	}
	public string AssetBundleExPCRawUrl{
		get{return assetBundleExPCRawUrl;}
		set{assetBundleExPCRawUrl = value;}
	}
	public string AssetBundleExAndroidRawUrl{
		get{return assetBundleExAndroidRawUrl;}
		set{assetBundleExAndroidRawUrl = value;}
	}
	public string AssetBundleExIOSRawUrl{
		get{return assetBundleExIOSRawUrl;}
		set{assetBundleExIOSRawUrl = value;}
	}
	
	public int AssetBundleExVersion{
		get{return assetBundleExVersion;}
		set{assetBundleExVersion = value;}
	}

	/// <summary>
	/// For each public property, Clone passes the value the getter returns on this object to the
	/// setter on the new one. The copy is shallow: Phrases, Phrase and Sentence refer to the same
	/// objects in both. Each property is copied on its own, so the order GetProperties returns does
	/// not matter.
	/// </summary>
	public System.Object Clone()  
	{
		//创建新的实例
		Character Charactertemp = new Character();
		Type BaseType = null; //定义一个类型
		System.Reflection.MethodInfo[] methodInfoCollection = null; //定义一个方法集合
		System.Reflection.PropertyInfo[] infoCollection = null; //定义一个属性集合
		
		BaseType = Charactertemp.GetType();//获取类型
		
		methodInfoCollection = BaseType.GetMethods();//获取当前类下的方法
		infoCollection = BaseType.GetProperties();//获取当前类下的属性
		for (int i = 0; i < infoCollection.Length; i++)//遍历当前类下的属性
		{
			string methodname = null;
			string methodnameinvoke = null;
			System.Reflection.MethodInfo methodInfo = null; //定义一个方法变量
			System.Reflection.MethodInfo methodInvoke = null;//定义一个方法变量
			
			// Rebuilds the accessor names from the property name, so Id gives set_Id and get_Id;
			// upper-casing the first letter leaves these already-capitalised names unchanged.
			string propertName = infoCollection[i].Name.Substring(0, 1);//拿到属性首字大块字符串
			methodname = "set_" + propertName.ToUpper() +
				infoCollection[i].Name.Substring(1, infoCollection[i].Name.Length - 1);//拼接字符串方法名
			methodnameinvoke = "get_" + propertName.ToUpper() +
				infoCollection[i].Name.Substring(1, infoCollection[i].Name.Length - 1);//拼接字符串方法名
			// methodInvoke receives the setter and methodInfo the getter. If a property lacked
			// either public accessor, GetMethod would return null and the Invoke below would
			// throw.
			methodInvoke = BaseType.GetMethod(methodname); //从当前类下拿到方法
			methodInfo = BaseType.GetMethod(methodnameinvoke); //从当前类下拿到方法
			methodInvoke.Invoke(Charactertemp, new object[] { methodInfo.Invoke(this,null) });//对拿到的当前类下的 方法 执行 方法
		}
		
		return Charactertemp;
	}

	
	public string AssetBundlePCRawUrl{
		get{return assetBundlePCRawUrl;}
		set{assetBundlePCRawUrl = value;}
	}
	public string AssetBundleAndroidRawUrl{
		get{return assetBundleAndroidRawUrl;}
		set{assetBundleAndroidRawUrl = value;}
	}
	public string AssetBundleIOSRawUrl{
		get{return assetBundleIOSRawUrl;}
		set{assetBundleIOSRawUrl = value;}
	}
	
	public List<Phrase> Phrases{
		get{return phrases;}
		set{phrases = value;}
	}

	public int TotalTime
	{
		get{return totalTime;}
		set{totalTime = value;}
	}
	public string WriteTrendsImgsFile
	{
		get{return writeTrendsImgsFile;}
		set{writeTrendsImgsFile = value;}
	}
	public string CardAniFile
	{
		get{return cardAniFile;}
		set{cardAniFile = value;}
	}
    //Setter and Getter

    //声明主键关系
	[PrimaryKeyAttribute]
    public string Id {
		// This is the primary key value, and Clone copies it too, so a clone carries the same key
		// as its original.
		get{ return id; } 
		set{ id = value; }
	}
    public string Source {
        get { return source; }
        set { source = value; }
    }
	
    public string Spell {
		get{ return spell; } 
		set{ spell = value; }
	}
    public int Strokes {
		get{ return strokes; } 
		set{ strokes = value; }
	}
    public string Explain {
        get { return explain; }
        set { explain = value; }
    }
    public Phrase Phrase {
        get { return phrase; }
        set { phrase = value; }
    }
	
    public Sentence Sentence {
        get { return sentence; }
        set { sentence = value; }
    }
	public int CardTime
	{
		get{return cardTime;}
		set{cardTime = value;}
	}
	
    public string AssetBundlePcUrl {
        get { return assetBundlePcUrl; }
        set { assetBundlePcUrl = value; }
    }
	public string AssetBundleAndroidUrl{
		get{return assetBundleAndroidUrl;}
		set{assetBundleAndroidUrl = value;}
	}
	public string AssetBundleIOSUrl{
		get{return assetBundleIOSUrl;}
		set{assetBundleIOSUrl = value;}
	}
	
	public int AssetBundleVersion {
		get{return assetBundleVersion;} 
		set{assetBundleVersion = value;}
	}
	public string AssetBundleWritePcUrl{
		get{return assetBundleWritePcUrl;}
		set{assetBundleWritePcUrl = value;}
	}
	public string AssetBundleWriteAndroidUrl{
		get{return assetBundleWriteAndroidUrl;}
		set{assetBundleWriteAndroidUrl = value;}
	}
	public string AssetBundleWriteIOSUrl{
		get{return assetBundleWriteIOSUrl;}
		set{assetBundleWriteIOSUrl = value;}
	}

	public string AssetBundleWritePCRawUrl{
		get{return assetBundleWritePCRawUrl;}
		set{assetBundleWritePCRawUrl = value;}
	}
	public string AssetBundleWriteAndroidRawUrl{
		get{return assetBundleWriteAndroidRawUrl;}
		set{assetBundleWriteAndroidRawUrl = value;}
	}
	public string AssetBundleWriteIOSRawUrl{
		get{return assetBundleWriteIOSRawUrl;}
		set{assetBundleWriteIOSRawUrl = value;}
	}
	
	public int AssetBundleWriteVersion {
		get{return assetBundleWriteVersion;} 
		set{assetBundleWriteVersion = value;}
	}
	/// <summary>
	/// Neither constructor assigns the Si group, so these properties are the only way to set it.
	/// </summary>
	public string AssetBundleSiPcUrl{
		get{return assetBundleSiPcUrl;}
		set{assetBundleSiPcUrl = value;}
	}
	public string AssetBundleSiAndroidUrl{
		get{return assetBundleSiAndroidUrl;}
		set{assetBundleSiAndroidUrl = value;}
	}
	public string AssetBundleSiIOSUrl{
		get{return assetBundleSiIOSUrl;}
		set{assetBundleSiIOSUrl = value;}
	}

	public string AssetBundleSiPCRawUrl{
		get{return assetBundleSiPCRawUrl;}
		set{assetBundleSiPCRawUrl = value;}
	}
	public string AssetBundleSiAndroidRawUrl{
		get{return assetBundleSiAndroidRawUrl;}
		set{assetBundleSiAndroidRawUrl = value;}
	}
	public string AssetBundleSiIOSRawUrl{
		get{return assetBundleSiIOSRawUrl;}
		set{assetBundleSiIOSRawUrl = value;}
	}
	
	public int AssetBundleSiVersion {
		get{return assetBundleSiVersion;} 
		set{assetBundleSiVersion = value;}
	}
}
