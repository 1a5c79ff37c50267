namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_LinkCalendarOrder, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaLinkCalendarOrder
    {
        public int AnCalendarQId { get; set; }
        public int AnOrderQId { get; set; }
        public int AnUserIns { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserChg { get; set; }
        public DateTime AdTimeChg { get; set; }
    }
}
