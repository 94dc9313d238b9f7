/*
 * Holds counters, a score and a Single answer time for one Sid and Id as a plain mutable record.
 * Each property only reads or writes its backing field with no validation, so a RightCount above
 * AnswerCount or a negative count is accepted unless callers prevent it.
 */
using System;
using SimpleSQL;

public class CharacterStatistics
{
	private string sid;
	private string id;
	private int studyCount;
	private int answerCount;
	private int rightCount;
	private int score;
	/// <summary>
	/// Single and float are the same type. An unset record reads 0 here and in every counter, while
	/// Sid and Id stay null.
	/// </summary>
	private Single answerTime;

	public CharacterStatistics ()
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

	public Single AnswerTime{
		get{ 
			return this.answerTime;
		}
		set{ 
			this.answerTime = value;
		}
	}
}
