/*
 * Document entity with the same columns, navigations and link collections as TMnDocuments, plus
 * StorageName, MailBoxName and AcPermission text fields.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models.DocumentSystem
{
    public class TMnDocumentsAuth
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcDocType { get; set; }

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
        /// Composite key: the status row is matched on document type and status together, so both
        /// must agree with an existing TPaSetDocTypeStat row.
        /// </summary>
        [ForeignKey("AcDocType, AcStatus")]
        public TPaSetDocTypeStat AcStatusNavigation { get; set; }
        public string AcDeleted { get; set; }
        /// <summary>
        /// Declared as a plain string here, whereas TMnDocuments marks AcTitle as string?.
        /// </summary>
        public string AcTitle { get; set; }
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
        /// <summary>
        /// Nullable while AnStorageQid is a required int, so a row always has a storage id but may
        /// lack this name.
        /// </summary>
        public string? StorageName { get; set; }
        public int? AnMailBoxQid { get; set; }
        /// <summary>
        /// Nullable like AnMailBoxQid, so both the mailbox id and its name may be absent.
        /// </summary>
        public string? MailBoxName { get; set; }
        public string? AcDept { get; set; }
        public string? AcCostDrv { get; set; }
        public string? AcRefNo { get; set; }
        /// <summary>
        /// Computed by the database: EF Core reads it back and never writes it on insert or update.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public string AcKeyView { get; set; }

        public ICollection<TMnLinkDocumentsWf> LinkDocumentsWF { get; set; }
        public ICollection<TMnDocumentMetaData> DocumentMetaData { get; set; }
        public ICollection<TMnLinkMnemoMove> LinkMnemoMove { get; set; }
        public ICollection<VMnLinkMnemoOrder> LinkMnemoOrder { get; set; }
        public ICollection<TMnLinkMnemoAny> LinkMnemoAny { get; set; }
        
        // SubSet
        public string? AcPermission { get; set; }
    }
}
