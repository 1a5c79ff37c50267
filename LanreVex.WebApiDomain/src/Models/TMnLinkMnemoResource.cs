namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tMN_LinkMnemoResource, with the columns the context and its callers use.
    /// </summary>
    public partial class TMnLinkMnemoResource
    {
        public DateTime AdTimeIns { get; set; }
        public int AnUserIns { get; set; }
        public int AnDocumentQid { get; set; }
        public decimal? AnResourceOid { get; set; }
        public int AnQid { get; set; }
    }
}
