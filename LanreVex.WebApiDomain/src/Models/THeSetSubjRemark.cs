namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjRemark, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjRemark
    {
        public int AnQid { get; set; }
        public string AcNote { get; set; }
        public string AcSubject { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public string AcStatus { get; set; }
        public string AcPersonal { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnNo { get; set; }
    }
}
