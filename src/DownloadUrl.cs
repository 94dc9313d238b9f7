/**
 * url下载类
 */

using System;


/// <summary>
/// Every property is a plain field accessor. Url and RawUrl are stored apart with no rule linking
/// them, and SourceType and RefId are free text.
/// </summary>
public class DownloadUrl
{
	private string id;
	private string sourceType;
	private string refId;
	private string url;
	private string rawUrl;
	/// <summary>
	/// Version is an int and reads 0 until set, unlike the string Version fields in Pinyin,
	/// PinyinDay and ProductVersion.
	/// </summary>
	private int version;

	public DownloadUrl ()
	{
	}
		
	public string Id {
		set {
			this.id = value;
		}
		get {
			return this.id;
		}
	}

	public string SourceType {
		set {
			this.sourceType = value;
		}
		get {
			return this.sourceType;
		}
	}

	public string RefId {
		set {
			this.refId = value;
		}
		get {
			return this.refId;
		}
	}

	public string Url {
		set {
			this.url = value;
		}
		get {
			return this.url;
		}
	}

	public string RawUrl {
		set {
			this.rawUrl = value;
		}
		get {
			return this.rawUrl;
		}
	}

	public int Version {
		set {
			this.version = value;
		}
		get {
			return this.version;
		}
	}
}
