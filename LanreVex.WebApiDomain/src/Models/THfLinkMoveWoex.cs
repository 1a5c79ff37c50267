namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_LinkMoveWoex, with the columns the context and its callers use.
    /// </summary>
    public partial class THfLinkMoveWoex
    {
        public string AcKey { get; set; }
        public string AcLnkKey { get; set; }
        public string AcType { get; set; }
    }
}
