/*
 * Link row that joins a document to a THeMove row. Unlike TMnLinkDocumentsWf, both foreign keys
 * are nullable, so a row can exist with either side unset. TMnDocuments reaches these rows through
 * LinkMnemoMove.
 */
namespace LanreVex.WebApiDomain.Models.DocumentSystem
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class TMnLinkMnemoMove
    {
        public int AnQid { get; set; }
        public Nullable<int> AnMoveQid { get; set; }
        [ForeignKey("AnMoveQid")]
        public THeMove THeMove { get; set; }
        public Nullable<int> AnDocumentQid { get; set; }
        [ForeignKey("AnDocumentQid")]
        public TMnDocuments AnDocument { get; set; }
        public Nullable<System.DateTime> AdTimeIns { get; set; }
        public Nullable<int> AnUserIns { get; set; }
        public Nullable<System.DateTime> AdTimeChg { get; set; }
        public Nullable<int> AnUserChg { get; set; }
    }
}
