namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tMN_LinkMnemoResource, with the columns the context and its callers use.
    /// </summary>
    public partial class TMnLinkMnemoResource
    {
        public int AnDocumentQid { get; set; }
    }
}
