namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjTypePriceItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjTypePriceItem
    {
        public int AnQId { get; set; }
        public string ACSUBJTYPE { get; set; }
        public string ACTYPE { get; set; }
        public decimal ANPRICE { get; set; }
        public decimal? AnSalePrice { get; set; }
        public string ACCURRENCY { get; set; }
        public decimal? ANREBATE { get; set; }
        public decimal AnRebate2 { get; set; }
        public decimal AnRebate3 { get; set; }
        public string ACFORMULA { get; set; }
        public DateTime? ADDATESTART { get; set; }
        public DateTime? ADDATEEND { get; set; }
        public int ANPAYMENTDEADLINE { get; set; }
        public int ANDELIVERYDEADLINE { get; set; }
        public string AcNote { get; set; }
        public string ACIDENT { get; set; }
        public string ACINVOINOUT { get; set; }
        public DateTime? ADTIMECHG { get; set; }
        public DateTime? ADTIMEINS { get; set; }
        public int? ANUSERCHG { get; set; }
        public int? ANUSERINS { get; set; }
    }
}
