/*
 * Pairs a Sid with an int LastUpdateTime as a plain serializable record. No SimpleSQL attribute
 * marks a key here.
 */
using System;
using SimpleSQL;

[Serializable]
public class CharacterStatisticTimestamp
{
	private string sid;
	private int lastUpdateTime;

	public CharacterStatisticTimestamp ()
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

	public int LastUpdateTime{
		get{
			return this.lastUpdateTime;
		}
		set{
			this.lastUpdateTime = value;
		}
	}
}
