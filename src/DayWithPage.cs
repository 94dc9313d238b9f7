/*
 * Holds one page of Day items with page number and total. DayList is null until assigned and
 * shares the caller's list reference.
 */
using System.Collections.Generic;

public class DayWithPage
{
	public DayWithPage ()
	{
	}

	private List<Day> dayList;
	private int page;
	private int total;

	public List<Day> DayList {
		set {
			this.dayList = value;
		}

		get {
			return this.dayList;
		}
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
}
