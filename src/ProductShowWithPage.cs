/*
 * Holds one page of ProductShow records with page number and total. The list is null until set and
 * keeps the caller's reference.
 */
using System.Collections.Generic;

public class ProductShowWithPage
{
	public ProductShowWithPage ()
	{

	}

	private List<ProductShow> productShowList;
	private int page;
	private int total;

	public List<ProductShow> ProductShowList {
		set {
			this.productShowList = value;
		}
			
		get {
			return this.productShowList;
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
