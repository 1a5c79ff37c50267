namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_Granules, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaGranules
    {
        public int AnUserId { get; set; }
        public string AcValue { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcName { get; set; }
        public int? AnGranuleQid { get; set; }
        public TPaSetGranule SetGranulesNavigation { get; set; }
    }
}
