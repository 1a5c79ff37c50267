/*
 * Data for the document edit form and its related pieces. DocumentCreateData holds the document
 * header, its classification, files, workflow flags and permission, plus a set of "Translated"
 * fields. StreamCreateData describes a single stream, and DocumentConnectionViewModel describes
 * one link between two documents by key. None of the classes fill or compare their own fields, so
 * keeping the original and translated values consistent is left to whoever builds the object.
 */
using System;
using System.Collections.Generic;
using LanreVex.Contracts.DataContracts;
using static LanreVex.WebApi.Contracts.Enums.Permissions;

namespace LanreVex.BackOffice.Models
{
    public class DocumentCreateData
    {
        public int Id { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string DocType { get; set; }
        public string DocumentReference { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Date is non-nullable and reads as DateTime.MinValue if never set, whereas DateDue is
        /// nullable and stays null.
        /// </summary>
        public DateTime Date { get; set; }
        public DateTime? DateDue { get; set; }
        public List<StreamCreateData> Streams { get; set; }
        public List<DocumentConnectionViewModel> DocumentConnections{ get; set; }
        public string PartnerId { get; set; }
        public string PartnerName { get; set; }
        public DateTime? LinkedDocumentDate { get; set; }
        /// <summary>
        /// ClassificationId and DefaultClassificationId are ints that default to 0. Each has a
        /// matching name property.
        /// </summary>
        public int ClassificationId { get; set; }
        public string ClassificationType { get; set; }
        public int DefaultClassificationId { get; set; }
        public string ClassificationName { get; set; }
        public string DefaultClassificationName { get; set; }
        public string DocumentTypeId{ get; set; }
        public string PreviewImage { get; set; }
        /// <summary>
        /// Files uses FileData, while FilesTranslated uses the WebApi PaFile type. They are
        /// separate lists.
        /// </summary>
        public List<FileData> Files { get; set; }
        public bool IsWorkflowRun { get; set; }
        public bool IsTaskCompleted { get; set; }
        public bool HasTasks { get; set; }
        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }
        public List<TaskMetadata> Metadata { get; set; }
        public bool Redirect { get; set; }
        public bool IsReadonly { get; set; }
        public bool IsDeleted { get; set; }

        /// <summary>
        /// DocumentPermission is reached through the static import of Permissions at the top of the
        /// file.
        /// </summary>
        public DocumentPermission Permission { get; set; }
        public string RefUrl { get; set; }
        public string CaseNumber { get; set; }
        /// <summary>
        /// This partial name resolves to LanreVex.WebApi.Contracts, because it sits inside the
        /// LanreVex namespace; the file does not import WebApi.Contracts.
        /// </summary>
        public WebApi.Contracts.PaDocumentStorage DocumentStorage { get; set; }
        public string DocTypeView { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// The Translated properties below are parallel copies of the fields above, and nothing in
        /// this class populates them.
        /// </summary>
        public string ClassificationTranslated { get; set; }
        public string DateTranslated { get; set; }
        public string DateDueTranslated { get; set; }
        public string CaseTranslated { get; set; }
        public List<WebApi.Contracts.PaFile> FilesTranslated { get; set; }
        public DocumentPermission PermissionTranslated { get; set; }
        public string Department { get; set; }
        public string CostDrv { get; set; }
        public string RefNo { get; set; }
    }

    public class StreamCreateData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
    
    public class DocumentConnectionViewModel
    {
        /// <summary>
        /// Holds the connected document's numeric id alongside the AcKey/LnkKey pairs and their
        /// view forms.
        /// </summary>
        public int DocumentQid { get; set; }

        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public string LnkKey { get; set; }

        public string LnkKeyView { get; set; }
        
        public string Subject { get; set; }

        public string Name { get; set; }
    
        public string DocType { get; set; }
    }
}
