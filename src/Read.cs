/*
 * Serializable record with an int Id, unlike the string ids of most other records, and string
 * Title, CoverUrl, IsCharge and Stand. No attribute marks a key, and Id reads 0 until set.
 */
using SimpleSQL;
using System;

[Serializable]
public class Read
{

	int id;
	string title;
	string coverUrl;
	string isCharge;
	string stand;

	public Read ()
	{

	}

	public int Id {
		set {
			this.id = value;
		}
		get {
			return this.id;
		}
	}

	public string Title {
		set {
			this.title = value;
		}
		get {
			return this.title;
		}
	}

	public string CoverUrl {
		set {
			this.coverUrl = value;
		}
		get {
			return this.coverUrl;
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

	public string Stand {
		set {
			this.stand = value;
		}
		get {
			return this.stand;
		}
	}
}
