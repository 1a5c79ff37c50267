namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjContactAddress, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjContactAddress
    {
        public string AcType { get; set; }
        public string AcSubject { get; set; }
        public string AcPhone { get; set; }
        public int AnSubNo { get; set; }
        public int AnNo { get; set; }
        public int AnQid { get; set; }
        public string AcNote { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserIns { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserChg { get; set; }
        public decimal? AnContactQid { get; set; }
    }
}
