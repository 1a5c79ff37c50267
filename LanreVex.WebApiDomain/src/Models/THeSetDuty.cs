namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetDuty, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetDuty
    {
        public string AcSetOfTax { get; set; }
        public int AnQid { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcName { get; set; }
        public string AcIncBase { get; set; }
        public string AcIncStockValue { get; set; }
        public string AcInCalcRvc { get; set; }
        public string AcHrspendTax { get; set; }
        public string AcIncSuppForPay { get; set; }
        public string AcHrdeposit { get; set; }
        public string AcDutyType { get; set; }
        public string AcHrsubType { get; set; }
    }
}
