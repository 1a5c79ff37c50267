namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjBc, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjBc
    {
        public int AnNo { get; set; }
        public string AcContractNo { get; set; }
        public DateTime AdDateFrom { get; set; }
        public DateTime? AdDateTo { get; set; }
        public string AcSubject { get; set; }
        public string AcType { get; set; }
        public string AcSubjectP { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQid { get; set; }
    }
}
