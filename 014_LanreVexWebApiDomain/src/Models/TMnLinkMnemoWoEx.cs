namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tMN_LinkMnemoWoEx, with the columns the context and its callers use.
    /// </summary>
    public partial class TMnLinkMnemoWoEx
    {
        public int AnDocumentQid { get; set; }
    }
}
