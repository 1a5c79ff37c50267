using System.ComponentModel.DataAnnotations.Schema;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tMN_LinkMnemoWoEx, with the columns the context and its callers use.
    /// </summary>
    public partial class TMnLinkMnemoWoEx
    {
        public int AnWoExQid { get; set; }
        public int AnDocumentQid { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserIns { get; set; }
        public int AnQid { get; set; }
        [ForeignKey("AnWoExQid")]
        public THfWoex AnWoExQ { get; set; }
        [ForeignKey("AnDocumentQid")]
        public TMnDocuments AnDocumentQ { get; set; }
    }
}
