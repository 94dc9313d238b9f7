/*
 * Repeats every field of CharacterStatistics and adds a DayId and an int CreateTime. It is a
 * separate class rather than a subclass, so moving values between the two means copying them field
 * by field.
 */
using System;
using SimpleSQL;
using UnityEngine;

public class CharacterStatisticsWithDay
{
	private string sid;
	private string id;
	private int studyCount;
	private int answerCount;
	private int rightCount;
	private int score;
	/// <summary>
	/// The field is declared as Single while the AnswerTime property uses float; both names denote
	/// System.Single, so nothing is converted.
	/// </summary>
	private Single answerTime;
	private string dayId;
	/// <summary>
	/// CreateTime is an int here but a string in FeedBack, SystemMessage and ProductVersion. It
	/// reads 0 until set.
	/// </summary>
	private int createTime;

	public CharacterStatisticsWithDay ()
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

	public int StudyCount{
		get{ 
			return this.studyCount;
		}
		set{ 
			this.studyCount = value;
		}
	}

	public int AnswerCount{
		get{ 
			return this.answerCount;
		}
		set{ 
			this.answerCount = value;
		}
	}

	public int RightCount{
		get{ 
			return this.rightCount;
		}
		set{ 
			this.rightCount = value;
		}
	}

	public int Score{
		get{ 
			return this.score;
		}
		set{ 
			this.score = value;
		}
	}

	public float AnswerTime{
		get{ 
			return answerTime;
		}
		set{ 
			this.answerTime = value;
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

	public int CreateTime{
		get{
			return this.createTime;
		}
		set{
			this.createTime = value;
		}
	}
}
