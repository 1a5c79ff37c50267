/*
 * Row shape for one metadata value attached to a document. AnDocumentQid is the foreign key that
 * the AnDocument navigation follows, and TMnDocuments holds a DocumentMetaData collection of this
 * type.
 */
namespace LanreVex.WebApiDomain.Models.DocumentSystem
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class TMnDocumentMetaData
    {
        public int AnQid { get; set; }
        public int AnDocumentQid { get; set; }
        [ForeignKey("AnDocumentQid")]
        public TMnDocuments AnDocument { get; set; }
        /// <summary>
        /// Nullable here, while TMnLinkDocumentsWf requires its AnTaskInstId. No navigation is
        /// declared for it, and none for AnClassificationMetaQid either.
        /// </summary>
        public Nullable<int> AnTaskInstId { get; set; }
        public string AcValue { get; set; }
        public Nullable<System.DateTime> AdTimeIns { get; set; }
        public Nullable<int> AnUserIns { get; set; }
        public Nullable<System.DateTime> AdTimeChg { get; set; }
        public Nullable<int> AnUserChg { get; set; }
        public int AnClassificationMetaQid { get; set; }
        public int AnUserId { get; set; }
        public string AcValue2 { get; set; }
    }
}
