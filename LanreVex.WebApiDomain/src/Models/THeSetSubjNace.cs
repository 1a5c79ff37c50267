namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjNace, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjNace
    {
        public string AcActivityCode { get; set; }
        public string AcActivityField { get; set; }
        public string AcIsSubsidised { get; set; }
        public string AcName { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int AnQid { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
    }
}
