/*
 * Defines DocumentDtoV2, a settable document record, and toPaDocument, which turns it into a
 * PaDocument by copying each property to the one of the same name. Date is the only value altered
 * on the way: a null Date becomes DateTime.Now. The Files and Metadata lists are passed on as the
 * same references, and no copy is made here.
 */
using Ei = LanreVex.WebApi.Contracts.v1.ModelEi;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Contracts.Enums.Permissions;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2
{
    #region Document
    /// <summary>
    /// Id and UserId are non-nullable ints that read as 0 when not set, while ClerkId,
    /// ClassificationId, Date and DateDue stay null.
    /// </summary>
    public class DocumentDtoV2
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
        public DateTime? Date { get; set; }
        public DateTime? DateDue { get; set; }
        public int? ClassificationId { get; set; }
        public string ClassificationType { get; set; }
        public string Classification { get; set; }
        public string DocType { get; set; }
        public string DocTypeName { get; set; }
        public int UserId { get; set; }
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
        public Guid Guid { get; set; }

        /// <summary>
        /// Creates a new PaDocument on each call and leaves this instance unchanged. Example: with
        /// Date null and DateDue null, the result has Date at the current local time and DateDue
        /// still null.
        /// </summary>
        public PaDocument toPaDocument()
        {
            // The ?? fallback uses local time, so two calls on one undated DTO give different Date
            // values. A Date that was set explicitly passes through as is.
            PaDocument s = new PaDocument
            {
                Id = Id, AcKey = AcKey, AcKeyView = AcKeyView, Note = Note,
                Subject = Subject, SubjectName = SubjectName , ClerkId = ClerkId,
                Clerk = Clerk, Status = Status, StatusName = StatusName,
                Date = Date ?? DateTime.Now, DateDue = DateDue, ClassificationId = ClassificationId,
                ClassificationType = ClassificationType, Classification = Classification,
                DocType = DocType, DocTypeName = DocTypeName,UserId = UserId,
                Files = Files, Metadata = Metadata, PackageTitle = PackageTitle,
                HasTasks = HasTasks, DocTypeDMS = DocTypeDMS, Title = Title,
                IsDeleted = IsDeleted, Permission = Permission, Case = Case,
                DocumentStorage = DocumentStorage, Department = Department,
                CostDrv = CostDrv,RefNo = RefNo, StorageName = StorageName,
                MailBoxName = MailBoxName,Guid = Guid,
            };
            return s;
        }
    }
    #endregion
}
