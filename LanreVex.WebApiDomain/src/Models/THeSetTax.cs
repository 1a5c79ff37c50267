namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetTax, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetTax
    {
        public string AcVatcode { get; set; }
        public string AcActive { get; set; }
        public string AcStatement { get; set; }
        public string AcName { get; set; }
        public decimal AnVat { get; set; }
        public string AcFiscalCode { get; set; }
        public string AcNameFisk { get; set; }
        public string AcEDocument { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQid { get; set; }
        public string AcVatcalcReceiver { get; set; }
        public string AcIsVatcalc { get; set; }
        public string AcIsVatcount { get; set; }
        public THeSetDocText AcStatementNavigation { get; set; }
    }
}
