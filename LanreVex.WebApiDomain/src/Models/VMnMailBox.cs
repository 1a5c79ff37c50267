namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vMN_MailBox, with the columns the context and its callers use.
    /// </summary>
    public partial class VMnMailBox
    {
        public string AcName { get; set; }
        public int AnQid { get; set; }
        public string AcSubject { get; set; }
        public string AcType { get; set; }
        public int? AnDirection { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public Guid AcGuid { get; set; }
        public string AcIcon { get; set; }
        public int? AnClassificationQid { get; set; }
        public string AcClassificationName { get; set; }
        public int? AnLoginsQid { get; set; }
        public string AcLoginName { get; set; }
        public string AcIdentify { get; set; }
    }
}
