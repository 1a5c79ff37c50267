/*
 * Metadata value row for a document. It has the same value and audit columns as
 * TMnDocumentMetaData, plus descriptive fields: sequence, variable and display names, hint, setter
 * and its data type, default value, and mandatory and visible flags.
 */
using System;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models.DocumentSystem {
    public class VMnDocumentMetaData {
        public int AnQid { get; set; }
        public int AnDocumentQid { get; set; }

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
        /// <summary>
        /// A nullable sequence, so rows may carry no position value.
        /// </summary>
        public int? AnSequence { get; set; }
        public string AcVarName { get; set; }
        public string AcDisplayName { get; set; }
        public string AcHint { get; set; }
        public string AcSetter { get; set; }
        /// <summary>
        /// The mandatory and visible flags are held as strings rather than booleans, so callers
        /// must compare text values.
        /// </summary>
        public string AcMandatory { get; set; }
        public string AcDefaultValue { get; set; }
        public string AcSetterDataType { get; set; }
        public string AcVisible { get; set; }
    }
}
