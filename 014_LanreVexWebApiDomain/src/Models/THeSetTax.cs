namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetTax, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetTax
    {
        public string AcActive { get; set; }
        public string AcName { get; set; }
        public string AcVatcode { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnQid { get; set; }
        public int? AnUserChg { get; set; }
        public string AcFiscalCode { get; set; }
    }
}
