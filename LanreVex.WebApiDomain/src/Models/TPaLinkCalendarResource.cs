namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_LinkCalendarResource, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaLinkCalendarResource
    {
        public int AnUserIns { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserChg { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnCalendarQid { get; set; }
        public int AnResourceQid { get; set; }
    }
}
