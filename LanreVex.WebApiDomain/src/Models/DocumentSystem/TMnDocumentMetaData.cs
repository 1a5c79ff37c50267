/*
 * Entity for one metadata value attached to a document and to a classification metadata entry,
 * with an optional task instance id and two text values.
 */
using System;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models.DocumentSystem {
    public class TMnDocumentMetaData {
        public int AnQid { get; set; }
        public int AnDocumentQid { get; set; }

        /// <summary>
        /// AnDocumentQid is a non-nullable int, so every value row belongs to a document.
        /// </summary>
        [ForeignKey("AnDocumentQid")]
        public TMnDocuments AnDocument { get; set; }
        public int? AnTaskInstId { get; set; }
        public string AcValue { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnClassificationMetaQid { get; set; }
        public int AnUserId { get; set; }
        public string AcValue2 { get; set; }
    }
}
