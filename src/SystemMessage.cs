/*
 * Serializable message record mapped by SimpleSQL, with Id as primary key. Every field is a
 * string, including CreateTime and the IsPop and IsRead flags.
 */
using System;
using SimpleSQL;

[Serializable]
public class SystemMessage
{

	string id;
	string title;
	string content;
	string platform;
	string createTime;
	string isPop;
	string stand;
	string isRead;

	public SystemMessage ()
	{

	}

	[PrimaryKey]
	public string Id {
		get {
			return this.id;
		}
		set {
			this.id = value;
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

	/// <summary>
	/// IsRead is stored as text on the message itself. SystemMessageState keeps a separate IsRead
	/// per Sid and Id, and nothing here keeps the two in step.
	/// </summary>
	public string IsRead {
		set {
			this.isRead = value;
		}
		get {
			return this.isRead;
		}
	}


	/// <summary>
	/// Declares a length of 2000 for the Content column in the SimpleSQL mapping.
	/// </summary>
	[MaxLength(2000)]
	public string Content {
		set {
			this.content = value;
		}
		get {
			return this.content;
		}
	}

	public string Platform {
		set {
			this.platform = value;
		}
		get {
			return this.platform;
		}
	}

	public string CreateTime {
		set {
			this.createTime = value;
		}
		get {
			return this.createTime;
		}
	}

	public string IsPop {
		set {
			this.isPop = value;
		}
		get {
			return this.isPop;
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
