/*
 * Holds part list data: ProductPartListData carries decimal series and waste quantities with
 * production settings, and PartListGridModel is one grid row. Rows point to a parent through
 * ParentQid and carry a Level, so a flat list can describe a tree.
 */
namespace LanreVex.BackOffice.Models
{
	public class ProductPartListData
	{
		public decimal QtySeries { get; set; }

		public decimal WasteQty { get; set; }

		public string Um { get; set; }

		public string DocTypeProd { get; set; }

		public string OrderTransInMF { get; set; }

		public decimal PrStOptimalQty { get; set; }
	}

	public class PartListGridModel
	{
		public int AnQid { get; set; }

		public int ParentQid { get; set; }

		public string Ident { get; set; }

		public string Name { get; set; }

		public int AnNo { get; set; }

		public int SubNo { get; set; }

		public string IdentChild { get; set; }

		/// <summary>
		/// Grid rows use double where ProductPartListData uses decimal, so moving values between
		/// them needs an explicit cast.
		/// </summary>
		public double Qty { get; set; }

		public string Um { get; set; }

		public double WasteQty { get; set; }

		public string TimeIns { get; set; }

		public int? UserIns { get; set; }

		public string TimeChg { get; set; }

		public int? UserChg { get; set; }

		public string Note { get; set; }

		public double? DiscRtprice { get; set; }

		public double? PrcValue { get; set; }

		public double? Rebate { get; set; }

		public double? Price { get; set; }

		/// <summary>
		/// Active and Order are text, not a bool and a number.
		/// </summary>
		public string Active { get; set; }

		public string Order { get; set; }

		public int Level { get; set; }
	}
}
