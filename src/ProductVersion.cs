/*
 * Serializable record mapped by SimpleSQL, with Id as primary key. It holds Pid, Version,
 * Platform, Url, a Changed text with a declared length of 2000, and a CreateTime string.
 */
using System;
using SimpleSQL;


[Serializable]
public class ProductVersion
{
	private string id;
	private string pid;
	private string version;
	private string platform;
	private string url;
	private string changed;
	private string createTime;

	public ProductVersion ()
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

	public string Pid {
		get {
			return this.pid;
		}

		set {
			this.pid = value;
		}
	}

	/// <summary>
	/// Version is a string, so comparing two versions as text orders "1.10" before "1.9"; no
	/// numeric comparison is done here.
	/// </summary>
	public string Version {
		get {
			return this.version;
		}

		set {
			this.version = value;
		}
	}

	public string Platform {
		get {
			return this.platform;
		}

		set {
			this.platform = value;
		}
	}

	public string Url {
		get {
			return this.url;
		}

		set {
			this.url = value;
		}
	}

	[MaxLength(2000)]
	public string Changed {
		get {
			return this.changed;
		}

		set {
			this.changed = value;
		}
	}

	public string CreateTime {
		get {
			return this.createTime;
		}

		set {
			this.createTime = value;
		}
	}
}
