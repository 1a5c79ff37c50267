/*
 * A plain data model for one document's edit form. It holds the document's keys and dates,
 * streams, links, partner, the chosen and default classification, files, workflow and task flags,
 * price labels, permission, storage and display text. It has no logic, so nothing ties one
 * property to another and setters may run in any order.
 */
using System;
using System.Collections.Generic;
using LanreVex.Contracts.DataContracts;
using static LanreVex.WebApi.Contracts.Enums.Permissions;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// Edit model for a document form; unlike DocumentCreateData it adds Case and the workflow
    /// buttons.
    /// </summary>
    public class DocumentCreateDataModel
    {
        public int Id { get; set; }

        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public string DocType { get; set; }

        public string DocumentReference { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Date is not nullable, so a model that never sets it carries DateTime.MinValue, while the
        /// nullable DateDue stays null.
        /// </summary>
        public DateTime Date { get; set; }

        public DateTime? DateDue { get; set; }

        /// <summary>
        /// The list properties start as null, not empty, until something assigns them, so readers
        /// must allow for null.
        /// </summary>
        public List<StreamCreateData> Streams { get; set; }

        public List<DocumentConnectionViewModel> DocumentConnections { get; set; }

        public string PartnerId { get; set; }

        public string PartnerName { get; set; }

        public DateTime? LinkedDocumentDate { get; set; }

        /// <summary>
        /// Both classification ids are ints and read 0 when unset.
        /// </summary>
        public int ClassificationId { get; set; }

        public int DefaultClassificationId { get; set; }

        public string ClassificationType { get; set; }

        public string ClassificationName { get; set; }

        public string DefaultClassificationName { get; set; }

        public string DocumentTypeId { get; set; }

        public string PreviewImage { get; set; }

        public List<FileData> Files { get; set; }

        /// <summary>
        /// These flags start false and are set on their own.
        /// </summary>
        public bool IsWorkflowRun { get; set; }

        public bool IsTaskCompleted { get; set; }

        public bool HasTasks { get; set; }

        public string Price1Text { get; set; }

        public string Price2Text { get; set; }

        public string Price3Text { get; set; }

        public string Price4Text { get; set; }

        public List<TaskMetadata> Metadata { get; set; }

        public bool Redirect { get; set; }

        /// <summary>
        /// Case and CaseNumber are both kept, and the model itself does not tie them together.
        /// </summary>
        public string Case { get; set; }

        public string CaseNumber { get; set; }

        public bool IsReadonly { get; set; }

        public bool IsDeleted { get; set; }

        public DocumentPermission Permission { get; set; }

        public string RefUrl { get; set; }

        /// <summary>
        /// Workflow buttons to show on the form.
        /// </summary>
        public List<FormButton> Workflows { get; set; }

        /// <summary>
        /// No using names this namespace, so WebApi here resolves from the enclosing LanreVex
        /// namespace.
        /// </summary>
        public WebApi.Contracts.PaDocumentStorage DocumentStorage { get; set; }

        public string DocTypeView { get; set; }
    }
}
