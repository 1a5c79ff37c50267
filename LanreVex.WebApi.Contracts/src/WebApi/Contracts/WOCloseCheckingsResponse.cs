/*
 * One row of close checks. It holds ident, description, AcReceiveFinished, AcKey, AnNo, variant
 * and type, with planned and actual values for quantity, scrap and waste side by side.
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
