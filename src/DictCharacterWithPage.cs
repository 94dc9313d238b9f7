/*
 * Carries one page of DictCharacter rows with its page number and total. The list reference is
 * stored exactly as given, so it is null until set.
 */
using System.Collections.Generic;

public class DictCharacterWithPage
{
	public DictCharacterWithPage ()
	{

	}

	private List<DictCharacter> dictCharacterList;
	private int page;
	private int total;

	public List<DictCharacter> DictCharacterList {
		set {
			this.dictCharacterList = value;
		}

		get {
			return this.dictCharacterList;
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
