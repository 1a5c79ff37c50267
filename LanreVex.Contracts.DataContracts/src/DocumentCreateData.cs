/*
 * Models a single document being created or edited. It holds keys, dates, partner and
 * classification, attached streams and files, linked documents and task metadata, along with flags
 * for workflow, task, read-only and deleted state. StreamCreateData is the element type of
 * Streams, and DocumentConnectionViewModel is the element type of DocumentConnections.
 * TaskCreateData embeds a whole instance through its Document property.
 */
using System;
using System.Collections.Generic;
using static LanreVex.WebApi.Contracts.Enums.Permissions;

namespace LanreVex.Contracts.DataContracts {
    public class DocumentCreateData {
        public int Id { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string DocType { get; set; }
        public string DocumentReference { get; set; }
        public string Note { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// DateDue is nullable, unlike Date, so a document may have no due date; Date itself reads
        /// DateTime.MinValue when never set.
        /// </summary>
        public DateTime? DateDue { get; set; }
        /// <summary>
        /// The list properties have no initializer and start as null, so callers must create them
        /// before adding items.
        /// </summary>
        public List<StreamCreateData> Streams { get; set; }

        public List<DocumentConnectionViewModel> DocumentConnections { get; set; }
        public string PartnerId { get; set; }
        public string PartnerName { get; set; }
        public DateTime? LinkedDocumentDate { get; set; }
        /// <summary>
        /// A non-nullable int, so an unset classification reads as 0 rather than null.
        /// </summary>
        public int ClassificationId { get; set; }
        public string ClassificationName { get; set; }
        public string DocumentTypeId { get; set; }

        public string PreviewImage { get; set; }
        public List<FileData> Files { get; set; }
        public bool IsWorkflowRun { get; set; }

        public bool IsTaskCompleted { get; set; }
        public bool HasTasks { get; set; }

        /// <summary>
        /// Four separate free-text price labels rather than a list; nothing here ties them to
        /// numeric amounts.
        /// </summary>
        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }

        public List<TaskMetadata> Metadata { get; set; }

        public bool Redirect { get; set; }
        public bool IsReadonly { get; set; }
        public bool IsDeleted { get; set; }
        public DocumentPermission Permission { get; set; }
        public string RefUrl { get; set; }
        public string CaseNumber { get; set; }
        public int DefaultClassificationId { get; set; }
        public string DefaultClassificationName { get; set; }
    }

    public class StreamCreateData {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }

    public class DocumentConnectionViewModel {
        public Int32 DocumentQid { get; set; }
        public String AcKey { get; set; }
        public String AcKeyView { get; set; }
        public String LnkKey { get; set; }

        public String LnkKeyView { get; set; }

        public String Subject { get; set; }
        public String Name { get; set; }
        public String DocType { get; set; }
    }
}
