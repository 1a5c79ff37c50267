/*
 * Describes a document and its attached files as settable properties. PaDocument holds header data
 * plus lists of PaFile entries and PaTaskMetadata items. Each PaFile carries raw content in a byte
 * array, together with a numeric DocumentKey and a string DocumentAcKey.
 */
using LanreVex.WebApi.Contracts.Enums;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaFile
    {
        public int Id { get; set; }
        public int DocumentKey { get; set; }
        public string DocumentAcKey { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// File content is held inline as a byte array, so a serialized PaFile grows with the size
        /// of the file.
        /// </summary>
        public byte[] ByteArray { get; set; }
        public int AttachmentId { get; set; }
        public string AttachmentGuid { get; set; }
        public string DocumentAcKeyDisplay { get; set; }
    }

    public class PaDocument
    {
        public int Id { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string Note { get; set; }
        public string Subject { get; set; }
        public string SubjectName { get; set; }
        public int? ClerkId { get; set; }
        public string Clerk { get; set; }
        public string Status { get; set; }
        public string StatusName { get; set; }
        /// <summary>
        /// Date is non-nullable and reads DateTime.MinValue when unset, while DateDue is nullable.
        /// </summary>
        public DateTime Date { get; set; }
        public DateTime? DateDue { get; set; }
        public int? ClassificationId { get; set; }
        public string ClassificationType { get; set; }
        public string Classification { get; set; }
        public string DocType { get; set; }
        public string DocTypeName { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Both lists are null until assigned.
        /// </summary>
        public List<PaFile> Files { get; set; }
        public List<PaTaskMetadata> Metadata { get; set; }
        public string PackageTitle { get; set; }
        public bool HasTasks { get; set; }
        public string DocTypeDMS { get; set; }
        public string Title { get; set; }
        public bool IsDeleted { get; set; }
        public DocumentPermission Permission { get; set; }
        public string Case { get; set; }
        public PaDocumentStorage DocumentStorage { get; set; }
        public string Department { get; set; }
        public string CostDrv { get; set; }
        public string RefNo { get; set; }
        public string StorageName { get; set; }
        public string MailBoxName { get; set; }
        /// <summary>
        /// This is a non-nullable Guid, so an unset value is Guid.Empty.
        /// </summary>
        public Guid Guid { get; set; }
        public bool RequiresAction { get; set; }
        public string AcLFTask { get; set; }
        /// <summary>
        /// This is a nullable decimal, so an absent value can be told apart from zero.
        /// </summary>
        public decimal? AcUsedTime { get; set; }
    }
}
