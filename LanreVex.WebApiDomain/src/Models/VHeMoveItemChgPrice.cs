namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_MoveItemChgPrice, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeMoveItemChgPrice
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public double AnWsprice2P { get; set; }
        public double AnDiffPriceWs1 { get; set; }
        public double AnProcDiffWs1 { get; set; }
        public double AnMarginWs1 { get; set; }
        public double AnIncTax { get; set; }
        public double AnTransport { get; set; }
        public double AnDiffPriceWs2 { get; set; }
        public double AnProcDiffWs2 { get; set; }
        public double AnMarginWs2 { get; set; }
        public double AnDiffPriceAss { get; set; }
        public double AnProcDiffAss { get; set; }
        public double AnMarginAss { get; set; }
        public double AnDirectCost { get; set; }
    }
}
