namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetDuty, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetDuty
    {
        public string AcName { get; set; }
        public string AcSetOfTax { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnQid { get; set; }
        public int? AnUserChg { get; set; }
    }
}
