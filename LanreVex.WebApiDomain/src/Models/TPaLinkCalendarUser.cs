namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_LinkCalendarUser, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaLinkCalendarUser
    {
        public int AnCalendarQid { get; set; }
        public int AnUserId { get; set; }
        public string AcType { get; set; }
    }
}
