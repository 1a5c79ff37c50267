/*
 * Link row joining one workflow task instance to one document, with creation and change audit
 * fields.
 */
using System;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models.DocumentSystem {
    public class TMnLinkDocumentsWf {
        public int AnQid { get; set; }
        public int AnTaskInstId { get; set; }

        /// <summary>
        /// Both ids are non-nullable ints, so every link row must name both a task instance and a
        /// document.
        /// </summary>
        [ForeignKey("AnTaskInstId")]
        public TPaWorkflowTaskInstance TPaWorkflowTaskInstanceNavigation { get; set; }
        public int AnDocumentQid { get; set; }

        [ForeignKey("AnDocumentQid")]
        public TMnDocuments AnDocument { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
