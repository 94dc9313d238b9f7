/*
 * One page of Poem items plus page number and total. List is null until set and holds the caller's
 * reference.
 */
using System.Collections.Generic;

public class PoemWithPage
{
	public PoemWithPage ()
	{

	}

	private List<Poem> list;
	private int page;
	private int total;

	public List<Poem> List {
		set {
			this.list = value;
		}

		get {
			return this.list;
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
