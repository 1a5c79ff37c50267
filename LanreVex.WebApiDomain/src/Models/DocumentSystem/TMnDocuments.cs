/*
 * Entity for a document record: key, type, status, dates, clerk, classification, storage and
 * mailbox ids, plus collections of linked workflow tasks, metadata values and link rows.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models.DocumentSystem
{
    public class TMnDocuments
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcDocType { get; set; }

        /// <summary>
        /// Each ForeignKey attribute names the scalar property that holds the key for the
        /// navigation below it.
        /// </summary>
        [ForeignKey("AcDocType")]
        public TPaSetDocType AcDocTypeNavigation { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdDateDue { get; set; }
        public string AcSubject { get; set; }

        [ForeignKey("AcSubject")]
        public THeSetSubj AcSubjectNavigation { get; set; }
        public string AcNote { get; set; }
        public int? AnClerk { get; set; }

        [ForeignKey("AnClerk")]
        public TPaUser AnClerkUser { get; set; }
        public string AcStatus { get; set; }

        /// <summary>
        /// Composite key: the status row is found by document type and status together, so changing
        /// either value points to a different TPaSetDocTypeStat.
        /// </summary>
        [ForeignKey("AcDocType, AcStatus")]
        public TPaSetDocTypeStat AcStatusNavigation { get; set; }
        public string AcDeleted { get; set; }
#nullable enable
        public string? AcTitle { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnClassificationQid { get; set; }

        [ForeignKey("AnClassificationQid")]
        public TMnSetClassification AnClassification { get; set; }
        /// <summary>
        /// A non-nullable Guid, so an unset value is Guid.Empty rather than null.
        /// </summary>
        public Guid AcGuid { get; set; }
        public int AnStorageQid { get; set; }
        public int? AnMailBoxQid { get; set; }
        public string? AcDept { get; set; }
        public string? AcCostDrv { get; set; }
        public string? AcRefNo { get; set; }
        /// <summary>
        /// Computed by the database: EF Core reads it back after saves and does not write it on
        /// insert or update.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public string AcKeyView { get; set; }

        public ICollection<TMnLinkDocumentsWf> LinkDocumentsWF { get; set; }
        public ICollection<TMnDocumentMetaData> DocumentMetaData { get; set; }
        public ICollection<TMnLinkMnemoMove> LinkMnemoMove { get; set; }
        public ICollection<VMnLinkMnemoOrder> LinkMnemoOrder { get; set; }
        public ICollection<TMnLinkMnemoAny> LinkMnemoAny { get; set; } 

    }
}
