/*
 * One row for WO close checks, holding planned and actual quantity, scrap and waste side by side
 * as doubles for an ident, AcKey, AnNo and AnVariant.
 */
namespace LanreVex.WebApi.Contracts
{
	public class WOCloseCheckingsResponse
	{
		public string AcIdent { get; set; }
		public string AcDescr { get; set; }
		public string AcReceiveFinished { get; set; }
		public string AcKey { get; set; }
		public int AnNo { get; set; }
		public int AnVariant { get; set; }
		public double AnPlanQty { get; set; }
		public double AnQty { get; set; }
		public double AnPlanScrapQty { get; set; }
		public double AnScrapQty { get; set; }
		public double AnPlanWasteQty { get; set; }
		public double AnWasteQty { get; set; }
		public string AcType { get; set; }
	}
}
