/*
 * Link row that joins one document to one workflow task instance. Both foreign keys are
 * non-nullable ints, so every row needs both ends, and one document can appear in many rows
 * through TMnDocuments.LinkDocumentsWF.
 */
namespace LanreVex.WebApiDomain.Models.DocumentSystem
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class TMnLinkDocumentsWf
    {
        public int AnQid { get; set; }
        public int AnTaskInstId { get; set; }
        [ForeignKey("AnTaskInstId")]
        public TPaWorkflowTaskInstance TPaWorkflowTaskInstanceNavigation { get; set; }
        public int AnDocumentQid { get; set; }
        [ForeignKey("AnDocumentQid")]
        public TMnDocuments AnDocument { get; set; }
        public Nullable<System.DateTime> AdTimeIns { get; set; }
        public Nullable<int> AnUserIns { get; set; }
        public Nullable<System.DateTime> AdTimeChg { get; set; }
        public Nullable<int> AnUserChg { get; set; }
    }
}
