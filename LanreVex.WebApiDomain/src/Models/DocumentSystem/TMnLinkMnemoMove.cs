/*
 * Link row joining a document to a THeMove record, with creation and change audit fields.
 */
using System;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models.DocumentSystem {
    public class TMnLinkMnemoMove {
        public int AnQid { get; set; }
        /// <summary>
        /// Both ids are nullable, unlike in TMnLinkDocumentsWf, so a row can exist with either side
        /// unset.
        /// </summary>
        public int? AnMoveQid { get; set; }

        [ForeignKey("AnMoveQid")]
        public THeMove THeMove { get; set; }
        public int? AnDocumentQid { get; set; }

        [ForeignKey("AnDocumentQid")]
        public TMnDocuments AnDocument { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
