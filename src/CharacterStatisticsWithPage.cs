/*
 * Wraps one page of CharacterStatistics with its page number and total. List keeps the exact
 * reference assigned, so it is null until set and the caller's later edits show through.
 */
using System.Collections.Generic;

public class CharacterStatisticsWithPage
{
	private int page;
	private int total;
	private List<CharacterStatistics> list;

	public CharacterStatisticsWithPage ()
	{

	}

	public int Page {
		set {
			this.page = value;
		}

		get {
			return this.page;
		}
	}

	public int Total {
		set {
			this.total = value;
		}

		get {
			return this.total;
		}
	}

	public List<CharacterStatistics> List {
		set {
			this.list = value;
		}

		get {
			return this.list;
		}
	}
}
