// The project's own static helpers for its content (mini-game names and abilities, local files of downloaded resources,
// product URLs, names).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Static helpers for the game's content, keeping no state beyond the fixed book-name array.
/// Switches map mini-game type strings to display names and ability kinds, and pay-source codes to
/// names. The textbook list is built from that array and searched by id. File checks rebuild the
/// local paths of downloaded bundles and of voice records. The per-platform URL getters pass their
/// three URLs to PlatformUrl, which picks one by Util.getSystemType.
/// </summary>
public static class SZUtil
{
	/// <summary>
	/// 小游戏类型（MiniGameMainContral.Type 的名称）对应的游戏名
	/// </summary>
	public static string getGameNameByType(string type)
	{
		// Unlisted types reach the default branch, which returns the type string unchanged, so a
		// new game type shows its raw name.
		switch (type)
		{
			case "CharacterJigsaw": return "识字拼图";
			case "ColorGraphics": return "按色绘图";
			case "Connection": return "连一连";
			case "DailySort": return "排序";
			case "DescriptionCorrespondence": return "找一找";
			case "FindDifferent": return "找不同";
			case "FindSame": return "找相同";
			case "Grouping": return "分一分";
			case "InterestingLiteracy": return "趣味识字";
			case "LookingShadow": return "找影子";
			case "Memoryflop": return "记忆力翻牌";
			case "MemorySort": return "记忆力排序";
			default: return type;
		}
	}

	/// <summary>
	/// 小游戏类型锻炼的能力
	/// </summary>
	public static AbilityValueObject.AbilityValueType getAbilityValueTypeByType(string type)
	{
		// Types are grouped by the ability they train; several types can share one ability.
		switch (type)
		{
			case "Memoryflop":
			case "MemorySort":
				return AbilityValueObject.AbilityValueType.记忆力;
			case "Connection":
			case "FindSame":
				return AbilityValueObject.AbilityValueType.对应能力;
			case "ColorGraphics":
			case "Grouping":
				return AbilityValueObject.AbilityValueType.辨别能力;
			case "CharacterJigsaw":
			case "InterestingLiteracy":
				return AbilityValueObject.AbilityValueType.识字能力;
			case "DescriptionCorrespondence":
				return AbilityValueObject.AbilityValueType.理解能力;
			case "DailySort":
				return AbilityValueObject.AbilityValueType.分析能力;
			case "FindDifferent":
			case "LookingShadow":
			// The default falls into the same branch as FindDifferent and LookingShadow, so any
			// unknown type counts as 观察力.
			default:
				return AbilityValueObject.AbilityValueType.观察力;
		}
	}

	/// <summary>
	/// 教材目录：书目id即DictCharacter、BookLesson中的Bid（1为常用字字典，不在其中）
	/// </summary>
	static readonly string[] bookNames = { "人教版一年级上册", "人教版一年级下册", "苏教版一年级上册", "苏教版一年级下册" };

	public static List<Book> GetBookList()
	{
		// A new list is built on each call, so a caller may change it without affecting later
		// calls.
		List<Book> list = new List<Book>();
		for (int i = 0; i < bookNames.Length; i++)
		{
			Book book = new Book();
			// Ids start at 2, so array index 0 ("人教版一年级上册") gets Id 2 and the last of the four
			// gets Id 5.
			book.Id = i + 2;
			book.Name = bookNames[i];
			list.Add(book);
		}
		return list;
	}

	public static Book GetBook(string bid)
	{
		foreach (Book book in GetBookList())
		{
			// The match is on the string form of the Id. For example, bid "3" returns "人教版一年级下册",
			// while "1", "6" or a non-numeric bid falls through and returns null.
			if (book.Id.ToString() == bid)
			{
				return book;
			}
		}
		return null;
	}

	/// <summary>
	/// 检查下载的资源文件是否存在。url为下载日志中加密后的url；路径与DBManager.saveDownloadResource一致
	/// </summary>
	public static bool checkFileExistsWithUrl(string url, DownLoadBase.DownloadType type)
	{
		// The stored file name comes from the plain URL, so the encrypted log URL is decrypted
		// with the global key and IV first.
		string realUrl = Util.decryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, url);
		string filepath = Path.Combine(Util.GetResourceSavePath(), "AssetBundle");
		filepath = Util.GetChildPathByDownloadType(filepath, type);
		string filename;
		// Texture files are stored under their URL-encoded file name; other types use the name as
		// it is.
		if (type == DownLoadBase.DownloadType.texture)
		{
			filename = Path.Combine(filepath, Util.UrlEncode(Util.getFileNameFromUrl(realUrl)));
		}
		else
		{
			filename = Path.Combine(filepath, Util.getFileNameFromUrl(realUrl));
		}
		string path = filename;
		// Except for poem records, the text from the last dot onward is removed before the check.
		// For example, ".../a.unity3d" is looked up as ".../a".
		if (type != DownLoadBase.DownloadType.poemRecord && filename.LastIndexOf(".") > 0)
		{
			path = filename.Substring(0, filename.LastIndexOf("."));
		}
		return File.Exists(path);
	}

	/// <summary>
	/// 学生录音文件路径：与MicphoneContral.SaveClip、DBManager.QueryPoemWithPage一致
	/// </summary>
	public static string getRecordPath(string sid, string poemId)
	{
		string filePath;
		// System types "1" and "2" keep records under temporaryCachePath; any other type keeps
		// them under streamingAssetsPath. For example, sid "s1" and poemId "7" give
		// <base>/s1/Clips/7.wav.
		if (Util.getSystemType().Equals("2") || Util.getSystemType().Equals("1"))
		{
			filePath = Path.Combine(Application.temporaryCachePath, sid);
		}
		else
		{
			filePath = Path.Combine(Application.streamingAssetsPath, sid);
		}
		return Path.Combine(Path.Combine(filePath, "Clips"), poemId + ".wav");
	}

	public static bool hasRecord(string sid, string poemId)
	{
		return File.Exists(getRecordPath(sid, poemId));
	}

	/// <summary>
	/// 商品详情资源包的地址（按平台）
	/// </summary>
	public static string getProductShowUrl(ProductShow productShow)
	{
		// productShow is dereferenced without a check, unlike the phrase and sentence getters,
		// which return null for null input.
		return PlatformUrl(productShow.AssetBundlePcUrl, productShow.AssetBundleAndroidUrl, productShow.AssetBundleIOSUrl);
	}

	/// <summary>
	/// 支付方式名称（统计用）
	/// </summary>
	public static string getPaySourceName(string paySource)
	{
		switch (paySource)
		{
			case "1":
				return "支付宝网页支付";
			case "2":
				return "网银支付";
			case "3":
				return "支付宝客户端支付";
			case "4":
				return "手机网页支付";
			default:
				return paySource;
		}
	}

	/// <summary>
	/// 播放Resources中的声音：放入go的AudioSource并播放（调用者等待audio.isPlaying）
	/// </summary>
	public static void playSoundByResourcePath(GameObject go, string path)
	{
		// go needs an AudioSource. If nothing loads at path, Resources.Load returns null and no
		// clip plays.
		go.GetComponent<AudioSource>().clip = Resources.Load(path) as AudioClip;
		go.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// 以音量volume播放Resources中的声音
	/// </summary>
	public static void playSoundByResourcePath(GameObject go, string path, int volume)
	{
		// The volume stays set on the AudioSource for later plays. Because it is an int, it can
		// only be a whole number, and AudioSource volume runs from 0 to 1.
		go.GetComponent<AudioSource>().volume = volume;
		playSoundByResourcePath(go, path);
	}

	/// <summary>
	/// 汉字基础资源包（读音、卡片）本平台的下载地址
	/// </summary>
	public static string getCharacterVoiceUrl(Character character)
	{
		return PlatformUrl(character.AssetBundlePcUrl, character.AssetBundleAndroidUrl, character.AssetBundleIOSUrl);
	}

	/// <summary>
	/// 按平台取地址："1" iOS，"2" Android，其他PC
	/// </summary>
	static string PlatformUrl(string pcUrl, string androidUrl, string iosUrl)
	{
		// The system type is read on each call, and any value other than "1" or "2" gives the PC
		// URL.
		switch (Util.getSystemType())
		{
			case "1":
				return iosUrl;
			case "2":
				return androidUrl;
			default:
				return pcUrl;
		}
	}

	/// <summary>
	/// 汉字联想动画资源包本平台的下载地址
	/// </summary>
	public static string getCharacterGifsUrl(Character character)
	{
		return PlatformUrl(character.AssetBundleExPcUrl, character.AssetBundleExAndroidUrl, character.AssetBundleExIOSUrl);
	}

	/// <summary>
	/// 汉字情景资源包本平台的下载地址
	/// </summary>
	public static string getCharacterSituationUrl(Character character)
	{
		return PlatformUrl(character.AssetBundleSiPcUrl, character.AssetBundleSiAndroidUrl, character.AssetBundleSiIOSUrl);
	}

	/// <summary>
	/// 汉字书写资源包本平台的下载地址
	/// </summary>
	public static string getCharacterWriteUrl(Character character)
	{
		return PlatformUrl(character.AssetBundleWritePcUrl, character.AssetBundleWriteAndroidUrl, character.AssetBundleWriteIOSUrl);
	}

	public static string getPhraseVoiceUrl(Phrase phrase)
	{
		// A null phrase gives a null URL instead of an exception.
		return phrase == null ? null : PlatformUrl(phrase.AssetBundlePcUrl, phrase.AssetBundleAndroidUrl, phrase.AssetBundleIOSUrl);
	}

	public static string getSentenceVoiceUrl(Sentence sentence)
	{
		return sentence == null ? null : PlatformUrl(sentence.AssetBundlePcUrl, sentence.AssetBundleAndroidUrl, sentence.AssetBundleIOSUrl);
	}

	/// <summary>
	/// 答对、答错的音效
	/// </summary>
	public static void PlayRight()
	{
		// The cast throws if the asset at this path is not an AudioClip.
		NGUITools.PlaySound((AudioClip)Resources.Load("Sound/Effects/right"));
	}

	public static void PlayWrong()
	{
		NGUITools.PlaySound((AudioClip)Resources.Load("Sound/Effects/wrong"));
	}

	/// <summary>
	/// 小游戏AssetBundle的地址（也是它在AssetBundleManager中的key）
	/// </summary>
	public static string getIntellectGameUrl(MiniGame game)
	{
		// Unlike the other URL getters, this one returns game.Url with no platform choice.
		return game.Url;
	}
}
