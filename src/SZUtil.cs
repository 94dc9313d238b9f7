// The project's own static helpers for its content (mini-game names and abilities, local files of downloaded resources).
using System.IO;
using UnityEngine;

public static class SZUtil
{
	/// <summary>
	/// 小游戏类型（MiniGameMainContral.Type 的名称）对应的游戏名
	/// </summary>
	public static string getGameNameByType(string type)
	{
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
			default:
				return AbilityValueObject.AbilityValueType.观察力;
		}
	}

	/// <summary>
	/// 检查下载的资源文件是否存在。url为下载日志中加密后的url；路径与DBManager.saveDownloadResource一致
	/// </summary>
	public static bool checkFileExistsWithUrl(string url, DownLoadBase.DownloadType type)
	{
		string realUrl = Util.decryptDES(GlobalStaticParameter.GLOBAL_KEY, GlobalStaticParameter.GLOBAL_IV, url);
		string filepath = Path.Combine(Util.GetResourceSavePath(), "AssetBundle");
		filepath = Util.GetChildPathByDownloadType(filepath, type);
		string filename;
		if (type == DownLoadBase.DownloadType.texture)
		{
			filename = Path.Combine(filepath, Util.UrlEncode(Util.getFileNameFromUrl(realUrl)));
		}
		else
		{
			filename = Path.Combine(filepath, Util.getFileNameFromUrl(realUrl));
		}
		string path = filename;
		if (type != DownLoadBase.DownloadType.poemRecord && filename.LastIndexOf(".") > 0)
		{
			path = filename.Substring(0, filename.LastIndexOf("."));
		}
		return File.Exists(path);
	}

	/// <summary>
	/// 汉字基础资源包（读音、卡片）本平台的下载地址
	/// </summary>
	public static string getCharacterVoiceUrl(Character character)
	{
		switch (Util.getSystemType())
		{
			case "1":
				return character.AssetBundleIOSUrl;
			case "2":
				return character.AssetBundleAndroidUrl;
			default:
				return character.AssetBundlePcUrl;
		}
	}

	/// <summary>
	/// 按平台取地址："1" iOS，"2" Android，其他PC
	/// </summary>
	static string PlatformUrl(string pcUrl, string androidUrl, string iosUrl)
	{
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
		return game.Url;
	}
}
