using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// EDI details view.
    /// </summary>
    public class VPaSetEExchange
    {
        /// <summary>
        /// Query key of EDI.
        /// </summary>
        [Column("anQId")]
        public int AnQId { get; set; }
        /// <summary>
        /// Query key of subject.
        /// </summary>
        [Column("anSubjectQId")]
        public int AnSubjectQId { get; set; }
        /// <summary>
        /// Subject identification.
        /// </summary>
        [Column("acSubject")]
        public string AcSubject { get; set; }
        /// <summary>
        /// Document type.
        /// </summary>
        [Column("acDocType")]
        public string AcDocType { get; set; }
        /// <summary>
        /// Mailbox identification.
        /// </summary>
        [Column("anMailboxQId")]
        public int AnMailboxQId { get; set; }
        /// <summary>
        /// Conversion identificator.
        /// </summary>
        [Column("anConvertQId")]
        public int? AnConvertQId { get; set; }
        /// <summary>
        /// Type of searching.
        /// </summary>
        [Column("acIdentSearchType")]
        public string AcIdentSearchType { get; set; }
        /// <summary>
        /// Type of address.
        /// </summary>
        [Column("acAddressType")]
        public string AcAddressType { get; set; }
        /// <summary>
        /// Document type of link.
        /// </summary>
        [Column("acRefDocType")]
        public string AcRefDocType { get; set; }
        /// <summary>
        /// Form field for saving the link.
        /// </summary>
        [Column("acLinkDocField")]
        public string AcLinkDocField { get; set; }
        /// <summary>
        /// Electronic document type.
        /// </summary>
        [Column("acEDocumentType")]
        public string AcEDocumentType { get; set; }
        /// <summary>
        /// Method of importing data in InvoIn document.
        /// </summary>
        [Column("acEPosting")]
        public string AcEPosting { get; set; }
        /// <summary>
        /// Direction of transformation, 1 to import, 2 to export.
        /// </summary>
        [Column("acDirection")]
        public string AcDirection { get; set; }
        /// <summary>
        /// Time of creating.
        /// </summary>
        [Column("adTimeIns")]
        public DateTime? AdTimeIns { get; set; }
        /// <summary>
        /// User who created.
        /// </summary>
        [Column("anUserIns")]
        public int? AnUserIns { get; set; }
        /// <summary>
        /// Time of last change.
        /// </summary>
        [Column("adTimeChg")]
        public DateTime? AdTimeChg { get; set; }
        /// <summary>
        /// User who made last changes.
        /// </summary>
        [Column("anUserChg")]
        public int? AnUserChg { get; set; }
        /// <summary>
        /// Identification of conversion.
        /// </summary>
        [Column("acConvertId")]
        public string AcConvertId { get; set; }
        /// <summary>
        /// Direction of conversion, 1 is import, 2 is export.
        /// </summary>
        [Column("acConvertDirection")]
        public string AcConvertDirection { get; set; }
    }
}
