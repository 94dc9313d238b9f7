/*
 * Serializable record mapped by SimpleSQL, keyed on Key rather than on Id. Every other member is a
 * plain get/set over a private field, with no checks.
 */
using SimpleSQL;
using System;

[Serializable]
public class DictCharacter
{

	string id;
	string lid;
	/// <summary>
	/// IsWrite is text rather than bool. Sort below is an int, whereas Pinyin.Sort is a string.
	/// </summary>
	string isWrite;
	string bid;
	string source;
	string spell;
	int sort;

	public DictCharacter ()
	{

	}

	/// <summary>
	/// Key, not Id, is the primary key, so nothing here makes Id unique. Key is an auto-property
	/// with no named backing field.
	/// </summary>
	[PrimaryKey]
	public string Key{ get; set; }

	public string Id{ 
		set {
			this.id = value;
		}

		get{ 
			return this.id;
		}
	}

	public string Bid {
		set {
			this.bid = value;
		}
		get {
			return this.bid;
		}
	}

	/// <summary>
	/// Declares a length of 200 for the Source column in the SimpleSQL mapping.
	/// </summary>
	[MaxLength(200)]
	public string Source {
		set {
			this.source = value;
		}
		get {
			return this.source;
		}
	}

	public int Sort {
		set {
			this.sort = value;
		}
		get {
			return this.sort;
		}
	}

	public string Lid {
		set {
			this.lid = value;
		}
		get {
			return this.lid;
		}
	}

	public string IsWrite {
		set {
			this.isWrite = value;
		}
		get {
			return this.isWrite;
		}
	}

	public string Spell {
		set {
			this.spell = value;
		}
		get {
			return this.spell;
		}
	}
}
