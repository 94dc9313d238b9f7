/*
 * Serializable record that groups string metadata (id, charge flag, id text, three platform URLs,
 * sort and version) with a List of Pinyin objects. Every accessor is plain, so nothing ties PyIds
 * to PinyinList or checks the URLs.
 */
using SimpleSQL;
using System;
using System.Collections.Generic;

[Serializable]
public class PinyinDay
{

	string id;
	string isCharge;
	/// <summary>
	/// PyIds keeps its ids as one string. It is not parsed here and is not updated when PinyinList
	/// changes.
	/// </summary>
	string pyIds;
	string pcUrl;
	string androidUrl;
	string iosUrl;
	string sort;
	string version;

	public PinyinDay ()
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

	public string IsCharge {
		set {
			this.isCharge = value;
		}
		get {
			return this.isCharge;
		}
	}

	public string PyIds {
		set {
			this.pyIds = value;
		}
		get {
			return this.pyIds;
		}
	}

	public string PcUrl {
		set {
			this.pcUrl = value;
		}
		get {
			return this.pcUrl;
		}
	}

	public string AndroidUrl {
		set {
			this.androidUrl = value;
		}
		get {
			return this.androidUrl;
		}
	}

	public string IosUrl {
		set {
			this.iosUrl = value;
		}
		get {
			return this.iosUrl;
		}
	}

	public string Sort {
		set {
			this.sort = value;
		}
		get {
			return this.sort;
		}
	}

	public string Version {
		set {
			this.version = value;
		}
		get {
			return this.version;
		}
	}

	/// <summary>
	/// Declared apart from the other fields but handled the same way. The list is null until
	/// assigned and shares the caller's reference.
	/// </summary>
	private List<Pinyin> pinyinList;

	public List<Pinyin> PinyinList {
		set {
			this.pinyinList = value;
		}
		get {
			return this.pinyinList;
		}
	}
}
