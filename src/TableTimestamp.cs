/*
 * Serializable record pairing a table name with an int timestamp. TableName is the SimpleSQL
 * primary key, so each name has at most one row, and Timestamp reads 0 until set.
 */
using System;
using SimpleSQL;



[Serializable]
public class TableTimestamp
{

	private string tableName;
	private int timestamp;

	public TableTimestamp ()
	{

	}

	[PrimaryKey]
	public string TableName{
		get{ 
			return this.tableName;
		}
		set{ 
			this.tableName = value;
		}
	}

	public int Timestamp{
		get{ 
			return this.timestamp;
		}
		set{ 
			this.timestamp = value;
		}
	}
}
