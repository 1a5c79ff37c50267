namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_Facount, with the columns the context and its callers use.
    /// </summary>
    public partial class THeFacount
    {
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdDate { get; set; }
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string AcDocType { get; set; }
        public string AcType { get; set; }
        public int AnClerk1 { get; set; }
        public int AnClerk2 { get; set; }
        public int AnClerk3 { get; set; }
        public string AcLocked { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int? AnUserIns { get; set; }
        public int AnUserChg { get; set; }
    }
}
