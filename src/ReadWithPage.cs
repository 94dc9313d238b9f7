/*
 * One page of Read records with page number and total. ReadList is null until assigned and keeps
 * the caller's reference.
 */
using System.Collections.Generic;

public class ReadWithPage
{
	public ReadWithPage ()
	{

	}

	private List<Read> readList;
	private int page;
	private int total;

	public List<Read> ReadList {
		set {
			this.readList = value;
		}

		get {
			return this.readList;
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
