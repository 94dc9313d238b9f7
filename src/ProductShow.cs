/*
 * Serializable product record mapped by SimpleSQL with Id as its primary key. It holds display
 * text, pricing text, payment and platform flags, cover and pay URLs, and asset bundle URLs per
 * platform with an int version. Every field except AssetBundleVersion is a string, and each
 * accessor only reads or writes its field, so no price is parsed and no flag is checked here.
 */
using SimpleSQL;
using System;

[Serializable]
public class ProductShow
{
	private string id;
	private string forVersion;
	private string serviceId;
	private string title;
	private string des;
	private string content;
	/// <summary>
	/// Price, VipPrice, ShowVipPrice and PriceShow are all text. Any arithmetic needs parsing
	/// first, and nothing keeps the four consistent with each other.
	/// </summary>
	private string price;
	private string vipPrice;
	private string showVipPrice;
	private string unit;
	private string priceShow;
	private string payType;
	/// <summary>
	/// IsIOS, IsHot, HasRealGoods and IsEffect are strings rather than bools, so a test on any of
	/// them is a string comparison.
	/// </summary>
	private string isIOS;
	private string appId;
	private string isHot;
	private string coverUrl;
	private string payUrl;
	private string hasRealGoods;
	/// <summary>
	/// Platforms and ForProducts each hold a single string; this class does not split either into a
	/// list.
	/// </summary>
	private string platforms;
	private string product;
	private string forProducts;
	private string productSort;
	private string isEffect;
	private string assetBundlePcUrl;
	private string assetBundleAndroidUrl;
	private string assetBundleIOSUrl;
	/// <summary>
	/// The only non-string field; it reads 0 until set.
	/// </summary>
	private int assetBundleVersion;



	public ProductShow ()
	{
		
	}

	/// <summary>
	/// Marks Id as the table's primary key for SimpleSQL, so two ProductShow rows with the same Id
	/// cannot both be stored.
	/// </summary>
	[PrimaryKey]
	public string Id {
		get {
			return this.id;
		}

		set {
			this.id = value;
		}
	}

	public string ForVersion {
		get {
			return this.forVersion;
		}

		set {
			this.forVersion = value;
		}
	}

	public string ServiceId {
		get {
			return this.serviceId;
		}

		set {
			this.serviceId = value;
		}
	}

	public string Title {
		get {
			return this.title;
		}

		set {
			this.title = value;
		}
	}

	public string Des {
		get {
			return this.des;
		}

		set {
			this.des = value;
		}
	}

	/// <summary>
	/// Content and the three asset bundle URLs declare a length of 2000, and Price, VipPrice and
	/// Unit a length of 200. The other strings carry no MaxLength attribute.
	/// </summary>
	[MaxLength(2000)]
	public string Content {
		get {
			return this.content;
		}

		set {
			this.content = value;
		}
	}

	[MaxLength(200)]
	public string Price {

		get {
			return this.price;
		}

		set {
			this.price = value;
		}
	}

	[MaxLength(200)]
	public string VipPrice {
		get {
			return this.vipPrice;
		}

		set {
			this.vipPrice = value;
		}
	}

	public string ShowVipPrice {
		get {
			return this.showVipPrice;
		}

		set {
			this.showVipPrice = value;
		}
	}

	[MaxLength(200)]
	public string Unit {
		get {
			return this.unit;
		}

		set {
			this.unit = value;
		}
	}

	public string PriceShow {
		get {
			return this.priceShow;
		}

		set {
			this.priceShow = value;
		}
	}

	public string PayType {
		get {
			return this.payType;
		}

		set {
			this.payType = value;
		}
	}

	public string IsIOS {
		get {
			return this.isIOS;
		}

		set {
			this.isIOS = value;
		}
	}

	public string AppId {
		get {
			return this.appId;
		}

		set {
			this.appId = value;
		}
	}

	public string IsHot {
		get {
			return this.isHot;
		}

		set {
			this.isHot = value;
		}
	}

	public string CoverUrl {
		get {
			return this.coverUrl;
		}

		set {
			this.coverUrl = value;
		}
	}

	public string PayUrl {
		get {
			return this.payUrl;
		}

		set {
			this.payUrl = value;
		}
	}

	public string HasRealGoods {
		get {
			return this.hasRealGoods;
		}

		set {
			this.hasRealGoods = value;
		}
	}

	public string Platforms {
		get {
			return this.platforms;
		}

		set {
			this.platforms = value;
		}
	}

	public string Product {
		get {
			return this.product;
		}

		set {
			this.product = value;
		}
	}

	public string ForProducts {
		get {
			return this.forProducts;
		}

		set {
			this.forProducts = value;
		}
	}

	public string ProductSort {
		get {
			return this.productSort;
		}

		set {
			this.productSort = value;
		}
	}

	public string IsEffect {
		get {
			return this.isEffect;
		}

		set {
			this.isEffect = value;
		}
	}

	/// <summary>
	/// One asset bundle URL is kept per platform (PC, Android, iOS). All three share the single
	/// AssetBundleVersion below.
	/// </summary>
	[MaxLength(2000)]
	public string AssetBundlePcUrl {
		get {
			return this.assetBundlePcUrl;
		}

		set {
			this.assetBundlePcUrl = value;
		}
	}

	[MaxLength(2000)]
	public string AssetBundleAndroidUrl {
		get {
			return this.assetBundleAndroidUrl;
		}

		set {
			this.assetBundleAndroidUrl = value;
		}
	}

	[MaxLength(2000)]
	public string AssetBundleIOSUrl {
		get {
			return this.assetBundleIOSUrl;
		}

		set {
			this.assetBundleIOSUrl = value;
		}
	}

	public int AssetBundleVersion {
		get {
			return this.assetBundleVersion;
		}

		set {
			this.assetBundleVersion = value;
		}
	}
}
