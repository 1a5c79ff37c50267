namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjBc, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjBc
    {
        public string AcSubjectP { get; set; }
        public string AcType { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnNo { get; set; }
        public int AnQid { get; set; }
        public int? AnUserChg { get; set; }
    }
}
