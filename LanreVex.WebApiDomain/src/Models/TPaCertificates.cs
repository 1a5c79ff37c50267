namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_Certificates, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaCertificates
    {
        public int AnQid { get; set; }
        public DateTime AdDateValidTo { get; set; }
        public string AcSerialNumber { get; set; }
        public string AcIsDefault { get; set; }
        public string AcIssuerName { get; set; }
        public string AcNote { get; set; }
        public string AcPAC { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserChg { get; set; }
        public decimal? AnGroup { get; set; }
        public decimal? AnGroupSub { get; set; }
        public string AcInfo { get; set; }
        public string AcLabel { get; set; }
        public string AcState { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserId { get; set; }
        public int? AnUserIns { get; set; }
        public THeFiskSettingsRs THeFiskSettingsRsNavigation { get; set; }
    }
}
