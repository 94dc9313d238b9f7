/// <summary>
/// Plain record of a text read flag for one Sid and message Id. No attribute marks a key, so
/// duplicate pairs are not prevented here.
/// </summary>
public class SystemMessageState
{
	private string sid;
	private string id;
	private string isRead;

	public SystemMessageState ()
	{

	}

	public string Sid{
		get{
			return this.sid;
		}
		set{
			this.sid = value;
		}
	}

	public string Id{
		get{
			return this.id;
		}
		set{
			this.id = value;
		}
	}

	public string IsRead{
		get{
			return this.isRead;
		}
		set{
			this.isRead = value;
		}
	}
}
