namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_WebShop, with the columns the context and its callers use.
    /// </summary>
    public partial class THeWebShop
    {
        public int AnQid { get; set; }
        public int AnMailboxQid { get; set; }
        public string AcSubject { get; set; }
        public string AcName { get; set; }
        public string AcDescription { get; set; }
        public string AcGuid { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
    }
}
