namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjApproval, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjApproval
    {
        public int AnQid { get; set; }
        public int? AnQIdSetApproval { get; set; }
        public string AcSubject { get; set; }
        public DateTime? AdDateFrom { get; set; }
        public DateTime? AdDateTo { get; set; }
        public string AcNote { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public bool AbBlocked { get; set; }
        public bool AbTypeGDPR { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
    }
}
