// The project's own static helpers: DES text cipher shared with the server, JSON, request forms,
// NGUI depth and transform helpers, platform, download paths, time and text formatting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using JsonFx.Json;
using UnityEngine;

public static class Util
{
	#region 加密
	static DES CreateDES(string key, string iv)
	{
		DES des = DES.Create();
		des.Key = Encoding.ASCII.GetBytes(key);
		des.IV = Encoding.ASCII.GetBytes(iv);
		des.Mode = CipherMode.CBC;
		des.Padding = PaddingMode.PKCS7;
		return des;
	}

	/// <summary>
	/// DES加密（CBC，PKCS7），返回大写十六进制文本
	/// </summary>
	public static string encryptDES(string key, string iv, string plain)
	{
		byte[] data = Encoding.UTF8.GetBytes(plain == null ? string.Empty : plain);
		using (DES des = CreateDES(key, iv))
		{
			return Convert.ToHexString(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
		}
	}

	/// <summary>
	/// DES解密大写十六进制文本，空文本返回空
	/// </summary>
	public static string decryptDES(string key, string iv, string cipher)
	{
		if (cipher == null || cipher.Trim() == string.Empty)
		{
			return string.Empty;
		}
		byte[] data = Convert.FromHexString(cipher.Trim());
		using (DES des = CreateDES(key, iv))
		{
			return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
		}
	}
	#endregion

	#region JSON 与表单
	public static T JsonToObject<T>(string json)
	{
		return JsonReader.Deserialize<T>(json);
	}

	public static string ListToJson<T>(List<T> list)
	{
		return JsonWriter.Serialize(list);
	}

	/// <summary>
	/// 将对象的公共属性加密后加入表单（字段名首字母小写，空值跳过）
	/// </summary>
	public static void objectToForm(WWWForm form, object obj, string key, string iv)
	{
		if (obj == null)
		{
			return;
		}
		foreach (PropertyInfo prop in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
		{
			if (!prop.CanRead || prop.GetIndexParameters().Length > 0)
			{
				continue;
			}
			object value = prop.GetValue(obj, null);
			if (value == null)
			{
				continue;
			}
			form.AddField(encryptDES(key, iv, lowerFirst(prop.Name)), encryptDES(key, iv, value.ToString()));
		}
	}
	#endregion

	#region NGUI
	/// <summary>
	/// 将child放到parent下，缩放为1，位置归零
	/// </summary>
	public static void initGameObjectTransform(this GameObject child, GameObject parent)
	{
		child.transform.parent = parent != null ? parent.transform : null;
		child.transform.localScale = Vector3.one;
		child.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// root下（含未激活）最大的控件和面板深度
	/// </summary>
	public static int MaxDepth(GameObject root)
	{
		int max = 0;
		if (root == null)
		{
			return max;
		}
		foreach (UIWidget widget in root.GetComponentsInChildren<UIWidget>(true))
		{
			if (widget.depth > max) max = widget.depth;
		}
		foreach (UIPanel panel in root.GetComponentsInChildren<UIPanel>(true))
		{
			if (panel.depth > max) max = panel.depth;
		}
		return max;
	}

	/// <summary>
	/// go下所有控件和面板深度加depth+1，显示在最上层
	/// </summary>
	public static void AddDepth(this GameObject go, int depth)
	{
		if (go == null)
		{
			return;
		}
		foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(true))
		{
			widget.depth += depth + 1;
		}
		foreach (UIPanel panel in go.GetComponentsInChildren<UIPanel>(true))
		{
			panel.depth += depth + 1;
		}
	}
	#endregion

	#region 平台与路径
	/// <summary>
	/// 平台代码："1" iOS，"2" Android，"3" PC
	/// </summary>
	public static string getSystemType()
	{
		switch (Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:
				return "1";
			case RuntimePlatform.Android:
				return "2";
			default:
				return "3";
		}
	}

	/// <summary>
	/// 平台名（小写）："ios"，"android"，"pc"
	/// </summary>
	public static string GetPlatform()
	{
		switch (getSystemType())
		{
			case "1":
				return "ios";
			case "2":
				return "android";
			default:
				return "pc";
		}
	}

	/// <summary>
	/// 下载资源保存根目录
	/// </summary>
	public static string GetResourceSavePath()
	{
		string systemType = getSystemType();
		if (systemType.Equals("1") || systemType.Equals("2"))
		{
			return Application.temporaryCachePath;
		}
		return Application.dataPath;
	}

	public static string GetChildPathByDownloadType(string basePath, DownLoadBase.DownloadType type)
	{
		return Path.Combine(basePath, type.ToString());
	}

	public static string GetDownloadLogType(DownLoadBase.DownloadType type)
	{
		return type.ToString();
	}

	public static string UrlEncode(string s)
	{
		return System.Net.WebUtility.UrlEncode(s);
	}

	/// <summary>
	/// url最后一段（含扩展名，不含参数）
	/// </summary>
	public static string getFileNameFromUrl(string url)
	{
		if (url == null)
		{
			return string.Empty;
		}
		int query = url.IndexOf('?');
		if (query >= 0)
		{
			url = url.Substring(0, query);
		}
		return url.Substring(url.LastIndexOf('/') + 1);
	}
	#endregion

	#region 时间与文本
	/// <summary>
	/// 当前Unix时间（秒）
	/// </summary>
	public static int GetTimeStamp()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>
	/// 按格式显示日期（日期文本或Unix时间），无法解析时原样返回
	/// </summary>
	public static string GetDateDisplay(string date, string format)
	{
		if (date == null || date == string.Empty)
		{
			return string.Empty;
		}
		DateTime time;
		if (DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
		{
			return time.ToString(format);
		}
		long seconds;
		if (long.TryParse(date, out seconds))
		{
			if (seconds > 100000000000L)
			{
				seconds /= 1000;
			}
			return DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime.ToString(format);
		}
		return date;
	}

	public static string GetYesOrNo(string yesValue, string noValue, string value)
	{
		if (value == yesValue)
		{
			return "是";
		}
		if (value == noValue)
		{
			return "否";
		}
		return value;
	}

	public static string lowerFirst(string s)
	{
		if (s == null || s == string.Empty)
		{
			return s;
		}
		return s.Substring(0, 1).ToLower() + s.Substring(1);
	}

	public static string upperFirst(string s)
	{
		if (s == null || s == string.Empty)
		{
			return s;
		}
		return s.Substring(0, 1).ToUpper() + s.Substring(1);
	}
	/// <summary>
	/// 整数转中文数字加单位，如 12,"天" → 十二天
	/// </summary>
	public static string CmycurD(double num, string unit)
	{
		const string digits = "零一二三四五六七八九";
		string[] places = { "", "十", "百", "千" };
		string text = num.ToString("0");
		string result = string.Empty;
		bool zero = false;
		for (int i = 0; i < text.Length; i++)
		{
			int d = text[i] - '0';
			int place = text.Length - 1 - i;
			if (d == 0)
			{
				zero = true;
				continue;
			}
			if (zero && result != string.Empty)
			{
				result += "零";
			}
			zero = false;
			if (!(d == 1 && place == 1 && result == string.Empty))
			{
				result += digits[d];
			}
			result += places[place];
		}
		return (result == string.Empty ? "零" : result) + unit;
	}
	#endregion

	/// <summary>
	/// 打乱顺序的新列表
	/// </summary>
	public static List<T> randomList<T>(List<T> list)
	{
		List<T> source = new List<T>(list);
		List<T> result = new List<T>();
		while (source.Count > 0)
		{
			int i = UnityEngine.Random.Range(0, source.Count);
			result.Add(source[i]);
			source.RemoveAt(i);
		}
		return result;
	}

	public static void SetFont(this UILabel label, UIFont font)
	{
		label.bitmapFont = font;
	}
}
