/*
 * Document header entity that ties a document to its type, status, subject, clerk and
 * classification through ForeignKey-attributed navigations. It also reaches metadata values,
 * workflow links and TMnLinkMnemoMove rows through three collections. The string and int columns
 * holding those keys must match keys of the referenced types for the navigations to resolve.
 */
namespace LanreVex.WebApiDomain.Models.DocumentSystem
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class TMnDocuments
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcDocType { get; set; }
        [ForeignKey("AcDocType")]
        public TPaSetDocType AcDocTypeNavigation { get; set; }
        public Nullable<System.DateTime> AdDate { get; set; }
        public Nullable<System.DateTime> AdDateDue { get; set; }
        public string AcSubject { get; set; }
        [ForeignKey("AcSubject")]
        public THeSetSubj AcSubjectNavigation { get; set; }
        public string AcNote { get; set; }
        public Nullable<int> AnClerk { get; set; }
        [ForeignKey("AnClerk")]
        public TPaUser AnClerkUser { get; set; }
        public string AcStatus { get; set; }
        /// <summary>
        /// Composite foreign key: AcDocType serves both this navigation and AcDocTypeNavigation, so
        /// changing the type also changes the status lookup. The order "AcDocType, AcStatus" must
        /// match the key order of TPaSetDocTypeStat.
        /// </summary>
        [ForeignKey("AcDocType, AcStatus")]
        public TPaSetDocTypeStat AcStatusNavigation { get; set; }
        public string AcDeleted { get; set; }
        public string AcTitle { get; set; }
        public Nullable<System.DateTime> AdTimeIns { get; set; }
        public Nullable<int> AnUserIns { get; set; }
        public Nullable<System.DateTime> AdTimeChg { get; set; }
        public Nullable<int> AnUserChg { get; set; }
        public int AnClassificationQid { get; set; }
        [ForeignKey("AnClassificationQid")]
        public TMnSetClassification AnClassification { get; set; }
        public System.Guid AcGuid { get; set; }
        public int AnStorageQid { get; set; }
        public Nullable<int> AnMailBoxQid { get; set; }
    
        /// <summary>
        /// None of the three collections is initialized, so on a newly constructed document they
        /// are null until assigned.
        /// </summary>
        public ICollection<TMnLinkDocumentsWf> LinkDocumentsWF { get; set; }
        public ICollection<TMnDocumentMetaData> DocumentMetaData { get; set; }
        public ICollection<TMnLinkMnemoMove> LinkMnemoMove { get; set; }
    }
}
