/*
 * Records a star count for one Sid and DayId. StarCount reads 0 until set, and no key attribute
 * here stops duplicate Sid and DayId pairs.
 */
using System;

[Serializable]
public class DayStars
{
	private string sid;
	private string dayId;
	private int starCount;

	public DayStars ()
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

	public string DayId{
		get{
			return this.dayId;
		}
		set{
			this.dayId = value;
		}
	}

	public int StarCount{
		get{ 
			return this.starCount;
		}
		set{ 
			this.starCount = value;
		}
	}
}
