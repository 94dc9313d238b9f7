/// <summary>
/// Plain record holding Id, Sid, Pid, Content, Contact and CreateTime, all as strings. Each
/// property only reads or writes its backing field, so all six read null until set and no length or
/// format is checked.
/// </summary>
public class FeedBack
{
	private string id;
	private string sid;
	private string pid;
	private string content;
	private string contact;
	private string createTime;

	public FeedBack ()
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

	public string Sid {
		set {
			this.sid = value;
		}
		get {
			return this.sid;
		}
	}

	public string Pid {
		set {
			this.pid = value;
		}
		get {
			return this.pid;
		}
	}

	public string Content {
		set {
			this.content = value;
		}
		get {
			return this.content;
		}
	}

	public string Contact {
		set {
			this.contact = value;
		}
		get {
			return this.contact;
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
}
