using System.ComponentModel.DataAnnotations.Schema;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tMN_LinkMnemoPrStVariant, with the columns the context and its callers use.
    /// </summary>
    public partial class TMnLinkMnemoPrStVariant
    {
        public int AnPrStVariantQid { get; set; }
        [ForeignKey("AnDocumentQid")]
        public TMnDocuments AnDocumentQ { get; set; }
        public int AnQid { get; set; }
        public int AnDocumentQid { get; set; }
        [ForeignKey("AnPrStVariantQid")]
        public THfSetPrStVariant AnPrStVariantQ { get; set; }
    }
}
