namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tMN_LinkMnemoOrder, with the columns the context and its callers use.
    /// </summary>
    public partial class TMnLinkMnemoOrder
    {
        public int AnOrderQid { get; set; }
        public int AnDocumentQid { get; set; }
        public virtual DocumentSystem.TMnDocuments AnDocument { get; set; }
    }
}
