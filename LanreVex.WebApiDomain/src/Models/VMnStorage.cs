namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vMN_Storage, with the columns the context and its callers use.
    /// </summary>
    public partial class VMnStorage
    {
        public string AcDescription { get; set; }
        public Guid AcGuid { get; set; }
        public string AcIdentify { get; set; }
        public string AcLoginsFormName { get; set; }
        public string AcLoginsPassword { get; set; }
        public string AcLoginsUserName { get; set; }
        public string AcName { get; set; }
        public string AcUrl { get; set; }
        public DateTime? AdLoginsDateValidTo { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public decimal? AnLoginsQid { get; set; }
        public int? AnLoginsUserId { get; set; }
        public int AnQid { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
    }
}
