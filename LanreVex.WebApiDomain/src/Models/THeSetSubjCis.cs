namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjCis, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjCis
    {
        public string AcSkis { get; set; }
        public string AcIsSfr { get; set; }
        public string AcName { get; set; }
        public string AcName2 { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int AnQid { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
    }
}
