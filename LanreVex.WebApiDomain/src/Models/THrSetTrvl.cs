namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetTrvl, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetTrvl
    {
        public string acDailyAllow { get; set; }
        public string acName { get; set; }
        public string acType { get; set; }
        public string acCountry { get; set; }
        public string acPostCodes { get; set; }
        public DateTime? adTimeChg { get; set; }
        public DateTime? adTimeIns { get; set; }
        public int? anUserIns { get; set; }
        public int? anUserChg { get; set; }
    }
}
