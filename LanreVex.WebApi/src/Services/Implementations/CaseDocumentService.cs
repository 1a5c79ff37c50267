/*
 * Handles case documents. Each document is created in an external document API and mirrored in
 * local records through managers. CreateAsync is the main path: it creates the document remotely,
 * copies the request onto the local row, uploads files, links the document to its case, writes
 * metadata and then creates calendar and task records. Managers only stage changes, and
 * `_unitOfWork.Save()` commits them, so some paths commit in several steps. Other methods read,
 * update, delete and soft-delete documents, list templates, and fill Word templates with case data
 * before creating a document from them.
 */
using AutoMapper;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Ical.Net.Serialization;
using Microsoft.EntityFrameworkCore;
using NLog;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using static Microsoft.EntityFrameworkCore.DbLoggerCategory;
using Logger = NLog.Logger;

namespace LanreVex.WebApi.Services.Implementations
{
    public class CaseDocumentService : ICaseDocumentService
    {
        /// <summary>
        /// Metadata variable names read from `paDocument.Metadata`. A calendar entry is built only
        /// when both are present and `DateDue` is set.
        /// </summary>
        private const string AC_VAR_NAME_DATE = "adDateOfReceiving";
        private const string AC_VAR_NAME_NOTIFY = "anWarningBefore";
        /// <summary>
        /// Exact format for the start-date metadata value. Any other text makes
        /// `DateTime.ParseExact` throw a `FormatException`.
        /// </summary>
        private const string METADATA_DATE_FORMAT = "yyyyMMdd HH:mm:ss";

        private readonly ITMnLinkMnemoAnyManager _tmnLinkMnemoAnyManager;
        private readonly IClassificationManager _classificataionManager;
        private readonly ITMnSetClassificationMetaDataManager _classificationMetaDataManager;
        private readonly IPAASApiDocumentClient _pAASApiDocumentClient;
        private readonly ITmnDocumentManager _documentManager;
        private readonly ITHeCostDrvManager _costDrvManager;
        private readonly IDocTypeManager _docTypeManager;
        private readonly ITaskManager _taskManager;
        private readonly ITHeChronosManager _theChronosManager;
        private readonly ITPACalendarManager _tPACalendarManager;
        private readonly ITPaLinkCalendarDocumentsManager _tPALinkCalendarDocumentsManager;
        private readonly ISetItemManager _setItemManager;
        private readonly ICalendarLinkManager _calendarLinkManager;
        private readonly ITTmCalendarManager _tTmCalendarManager;
        /// <summary>
        /// Manager calls here stage changes, and nothing is persisted until `Save()` runs on this
        /// unit of work.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public CaseDocumentService(ITMnLinkMnemoAnyManager tmnLinkMnemoAnyManager,
         IClassificationManager classificataionManager,
         ITMnSetClassificationMetaDataManager classificationMetaDataManager,
         IPAASApiDocumentClient pAASApiDocumentClient, ITmnDocumentManager documentManager,
         ITHeCostDrvManager costDrvManager, IDocTypeManager docTypeManager, ITaskManager taskManager, ITHeChronosManager theChronosManager,
         ITPACalendarManager tPACalendarManager, ITPaLinkCalendarDocumentsManager tPALinkCalendarDocumentsManager, ISetItemManager setItemManager, ICalendarLinkManager calendarLinkManager, ITTmCalendarManager tTmCalendarManager,
              IUnitOfWork unitOfWork, IMapper mapper)
        {
            _tmnLinkMnemoAnyManager = tmnLinkMnemoAnyManager;
            _classificataionManager = classificataionManager;
            _classificationMetaDataManager = classificationMetaDataManager;
            _pAASApiDocumentClient = pAASApiDocumentClient;
            _documentManager = documentManager;
            _costDrvManager = costDrvManager;
            _docTypeManager = docTypeManager;
            _taskManager = taskManager;
            _theChronosManager = theChronosManager;
            _tPACalendarManager = tPACalendarManager;
            _tPALinkCalendarDocumentsManager = tPALinkCalendarDocumentsManager;
            _setItemManager = setItemManager;
            _calendarLinkManager = calendarLinkManager;
            _tTmCalendarManager = tTmCalendarManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public PagedResult<PaDocument> Get(DocumentsListRequest data)
        {
            // `Count()` and the projection run over the same query, so the total and the items
            // come from two separate executions.
            var query = _documentManager.GetThemisDocuments(data);
            var result = new PagedResult<PaDocument>
            {
                TotalItems = query.Count(),
                Items = _mapper.ProjectTo<PaDocument>(query),
            };
            return result;
        }

        public async Task<PaDocumentCreateResult> CreateAsync(PaDocument paDocument, WFApiData wfApiData, int userId)
        {
            var documentToCreate = _mapper.Map<CreateDocumentRequest>(paDocument);
            // A null response means the remote create failed, and nothing local has been touched
            // at that point.
            var newDocumentResponse = await _pAASApiDocumentClient.CreateNewDocument(wfApiData, documentToCreate);
            if (newDocumentResponse is null)
            {
                return null;
            }

            // The local row is looked up by the key the external API returned, and the incoming
            // fields are mapped onto it. It is saved before attachments are uploaded, so a failure
            // in a later step leaves the document already committed.
            var modelData = _mapper.Map(paDocument, _documentManager.GetByQId(newDocumentResponse.DocumentKey));
            _documentManager.Update(modelData, userId);
            _unitOfWork.Save();

            await UploadAttachmentsAsync(paDocument, wfApiData, newDocumentResponse.DocumentKey);
            // Links the new document to its case under the fixed form name. The `DocumentQid` used
            // here is the external document key.
            AddDocumentConnection(new AddDocumentConnection
            {
                DocumentQid = newDocumentResponse.DocumentKey,
                AcKey = paDocument.Case,
                FormName = "TSifStrN"
            });

            // The document is read again after the connection step, and its `AnQid` is used from
            // here on for metadata and tasks.
            var createdDocument = _documentManager.GetByQId(newDocumentResponse.DocumentKey);
            if (createdDocument is null)
            {
                return null;
            }

            if (paDocument.Metadata != null && paDocument.Metadata.Any())
            {
                _documentManager.UpdateDocumentMetadataByClassification(createdDocument.AnQid, paDocument.Metadata);
                _unitOfWork.Save();
            }

            // Task creation comes last because it needs the stored `AnQid` and may overwrite
            // `SubjectName` on the incoming object.
            await CreateDocumentTasksByScenarioAsync(paDocument, createdDocument.AnQid, userId);

            return _mapper.Map<PaDocumentCreateResult>(createdDocument);
        }

        private async Task UploadAttachmentsAsync(PaDocument paDocument, WFApiData wfApiData, int documentKey)
        {
            // Returns early when `Files` is null or empty. Otherwise it uploads one attachment per
            // file in order and does not check the response.
            if (paDocument.Files == null || !paDocument.Files.Any())
            {
                return;
            }

            foreach (var file in paDocument.Files)
            {
                await _pAASApiDocumentClient.CreateNewAttachment(wfApiData, new CreateAttachmentRequest
                {
                    DocumentKey = documentKey,
                    attachmentFileName = file.Name,
                    FileAttached = "true"
                }, file.ByteArray);
            }
        }

        private async Task CreateDocumentTasksByScenarioAsync(PaDocument paDocument, int documentQid, int userId)
        {
            // Picks one of three scenarios. A non-empty `AcLFTask` means the document came from a
            // task, whatever `RequiresAction` says. Otherwise `RequiresAction` decides between a
            // plain calendar entry and a task record.
            bool isCreatedByTask = !string.IsNullOrEmpty(paDocument.AcLFTask);

            if (isCreatedByTask)
            {
                // Scenario 1: Created from task
                var setItem = await _setItemManager.GetSetItemByIdentAsync(paDocument.AcLFTask);
                if (setItem != null)
                {
                    // The set item's name becomes both the subject name and the calendar name. If
                    // no set item is found, the name is empty and no item link is made.
                    paDocument.SubjectName = setItem.AcName;
                }
                // Status is "L" when action is required and "T" otherwise. For example,
                // `RequiresAction = true` gives "L".
                string acStatus = paDocument.RequiresAction ? "L" : "T";
                CreateDocumentTaskRecords(paDocument, documentQid, userId, setItem?.AcName ?? string.Empty, setItem?.AnQid, acStatus);

            }
            else if (!paDocument.RequiresAction)
            {
                // Scenario 2: Standard document
                CreateStandardDocumentTask(paDocument, documentQid, userId);
            }
            else
            {
                // Scenario 3: Standard document that requires action
                paDocument.SubjectName = string.Empty;
                // This scenario always uses status "T" and no set item. The calendar name comes
                // from `Subject`, and `SubjectName` was cleared above.
                CreateDocumentTaskRecords(paDocument, documentQid, userId, paDocument.Subject ?? string.Empty, null, "T");
            }
        }

        private void CreateStandardDocumentTask(PaDocument paDocument, int documentQid, int userId)
        {
            var startDate = paDocument.Metadata?
            .Where(m => m.VarName == AC_VAR_NAME_DATE)
            .Select(m => m.Value)
            .FirstOrDefault();

            var warningDate = paDocument.Metadata?
                .Where(m => m.VarName == AC_VAR_NAME_NOTIFY)
                .Select(m => m.Value)
                .FirstOrDefault();
            // Nothing is created unless `DateDue` has a value and both metadata entries exist. The
            // start date comes from metadata, not from `paDocument.Date`.
            if (paDocument.DateDue.HasValue && startDate != null && warningDate != null)
            {
                var model = new TPACalendar
                {
                    AdDate = paDocument.Date,
                    AdDateStart = DateTime.ParseExact(startDate, METADATA_DATE_FORMAT, CultureInfo.InvariantCulture),
                    AdDateEnd = paDocument.DateDue,
                    AnWarningBefore = string.IsNullOrEmpty(warningDate) ? 0 : 1
                };

                // The calendar id returned here is the key for the document link and for the task,
                // so both calls must follow it.
                var id = _documentManager.AddDocumentRecordIntoCalendar(model, userId, documentQid, false);
                _tPALinkCalendarDocumentsManager.LinkCalendarToDocument(id, documentQid, userId);
                _theChronosManager.CreateDocumentTask(paDocument, model.AdDateStart.Value, id, userId);

                _unitOfWork.Save();
            }
        }

        /// <summary>
        /// Always returns true. Whatever the manager does on failure is what the caller sees.
        /// </summary>
        public bool AddDocumentConnection(AddDocumentConnection doc)
        {
            _documentManager.AddDocumentConnections(doc);

            return true;
        }

        public async Task<bool> UpdateAsync(PaDocument paDocument, WFApiData wFApiData, int userId)
        {
            var item = _documentManager.GetByQIdAuth(paDocument.Id);

            // сurrent document is finalized and cannot be modified
            if ((Int32.Parse(item.AcPermission)) < (int)Contracts.Enums.Permissions.DocumentPermission.Write)
                return false;

            // The entity is loaded by `AcKey`, while the permission check used `Id`.
            var model = _mapper.Map(paDocument, _documentManager.GetById(paDocument.AcKey));
            _documentManager.Update(model, userId);

            if (paDocument.Metadata != null && paDocument.Metadata.Any())
            {
                var res = _documentManager.UpdateDocumentMetadata(paDocument);
                // Returning false here skips the final `Save()`, so the `Update` staged above is
                // not committed by this call.
                if (!res)
                {
                    return false;
                }
            }

            var link = _tmnLinkMnemoAnyManager.GetByDocumentId(paDocument.Id);
            // Moves the document to another case by changing the existing link's key. This relies
            // on the final `Save()` to persist it.
            if (paDocument.Case != link.AcKey)
            {
                link.AcKey = paDocument.Case;
            }

            if (paDocument.Files != null && paDocument.Files.Any())
            {
                foreach (var file in paDocument.Files)
                {
                    var attachmentWFRequestModel = new CreateAttachmentRequest()
                    {
                        DocumentKey = paDocument.Id,
                        attachmentFileName = file.Name,
                        FileAttached = "true"
                    };
                    var attachmentWFResponse = await _pAASApiDocumentClient.CreateNewAttachment(wFApiData, attachmentWFRequestModel, file.ByteArray);
                }
            }

            var startDate = paDocument.Metadata?
                .Where(m => m.VarName == AC_VAR_NAME_DATE)
                .Select(m => m.Value)
                .FirstOrDefault();

            var warningDate = paDocument.Metadata?
                .Where(m => m.VarName == AC_VAR_NAME_NOTIFY)
                .Select(m => m.Value)
                .FirstOrDefault();
            // Same conditions and field rules as on create, but the existing calendar record is
            // updated and its id is passed to the task update. No new document link is made.
            if (paDocument.DateDue.HasValue && startDate != null && warningDate != null)
            {
                var tPACalendar = new TPACalendar
                {
                    AdDate = paDocument.Date,
                    AdDateStart = DateTime.ParseExact(startDate, METADATA_DATE_FORMAT, CultureInfo.InvariantCulture),
                    AdDateEnd = paDocument.DateDue,
                    AnWarningBefore = string.IsNullOrEmpty(warningDate) ? 0 : 1
                };

                var calendarQId = _documentManager.UpdateDocumentRecordIntoCalendar(tPACalendar, userId);
                _theChronosManager.UpdateDocumentTask(paDocument, tPACalendar.AdDateStart.Value, calendarQId, userId);
            }

            // A single save commits the document, link and calendar changes together.
            _unitOfWork.Save();

            return true;
        }

        public async Task<PaDocument> GetByQIdAsync(int qId, WFApiData wFApiData)
        {
            // The lookup with authorization returns null when the document is not found, and the
            // caller gets null as well.
            var model = _documentManager.GetByQIdAuth(qId);

            if (model == null)
            {
                return null;
            }

            var result = _mapper.Map<PaDocument>(model);

            result.Case = _tmnLinkMnemoAnyManager.GetByDocumentId(qId)?.AcKey;

            // Passes `includeStream` as true, so the first attachment's content is downloaded.
            var fullDoc = await PopulateDocumentData(result, wFApiData);

            return fullDoc;
        }

        public DeleteResponse Delete(int docId)
        {
            var response = new DeleteResponse();
            var doc = _documentManager.GetByQIdAuth(docId);
            // Only permission value "3" allows deletion. Any other value returns an error response
            // without changing anything.
            if (doc.AcPermission != "3")
            {
                response.Error = "INVALID_PERMISSION";
                response.IsDeleted = false;
                return response;
            }
            _documentManager.DeleteByQId(doc.AnQid);

            // Only the first calendar link is removed, together with its calendar and task
            // records. Everything is saved once at the end.
            var documentToCalendarLink = _tPALinkCalendarDocumentsManager.GetByDocumentQId(doc.AnQid).FirstOrDefault();
            if (documentToCalendarLink != null)
            {
                _tPACalendarManager.Delete(documentToCalendarLink.AnCalendarQid);
                _theChronosManager.Delete(documentToCalendarLink.AnCalendarQid);
                _tPALinkCalendarDocumentsManager.Delete(documentToCalendarLink);
            }
            _unitOfWork.Save();

            response.IsDeleted = true;
            return response;
        }

        public bool DeleteParams(DeleteDocumentsParam model, int userId)
        {
            foreach (var id in model.Ids)
            {
                var doc = _documentManager.GetByQId(id);
                // Soft delete: `IsDeleted` true sets "T", and false sets "F", which restores the
                // documents. The lookup assumes every id exists.
                doc.AcDeleted = model.IsDeleted ? "T" : "F";
                _documentManager.Update(doc, userId);
            }
            _unitOfWork.Save();

            return true;
        }

        public async Task<ThemisTemplates> GetDocumentTemplatesAsync(WFApiData wFApiData)
        {
            // Templates are documents whose classification has this type code. The
            // classification's `AnQid` is returned so the client can create documents under it.
            var classification = _classificataionManager.GetByType("0521");
            var response = new ThemisTemplates
            {
                ClassificationId = classification.AnQid,
                Documents = new List<PaDocument>()
            };
            var docQIds = _documentManager.GetTemplateDocumentQIds(classification.AcType);

            foreach (var docQId in docQIds)
            {
                var model = _documentManager.GetByQIdAuth(docQId);
                if (model != null)
                {
                    var result = _mapper.Map<PaDocument>(model);
                    // Template listings skip downloading attachment content. Only names and ids
                    // are filled in.
                    response.Documents.Add(await PopulateDocumentData(result, wFApiData, false));
                }
            }
            return response;
        }

        public async Task<PaDocumentCreateResult> CreateDocumentFromTemplateAsync(WFApiData wfApiData, int userId, CreateDocumentFromTemplateRequest request)
        {
            // Downloads the chosen template attachment from the external API as a byte array.
            var attachmentResponse = await _pAASApiDocumentClient.GetDocumentAttachmentPrint(wfApiData, new DocumentPrintingRequest
            {
                DocumentKey = request.DocumentQId,
                AttachmentId = request.AttachmentId,
                AttachmentGuid = request.AttachmentGuid
            });

            byte[] docxBytes = null;
            // The bytes are copied into a fresh, growable `MemoryStream`, because the Word file is
            // edited in place and may grow.
            using (MemoryStream inputStream = new MemoryStream(attachmentResponse.Stream))
            using (MemoryStream memoryStream = new MemoryStream())
            {
                inputStream.CopyTo(memoryStream);
                memoryStream.Position = 0;

                var serializedCaseData = _costDrvManager.GetCaseDocumentTemplateData(request.Case);
                if (serializedCaseData != null)
                {
                    // Builds placeholders from the public instance properties of the case data.
                    // Each name is wrapped as `{{Name}}`, and a null value becomes an empty
                    // string.
                    var dictionary = serializedCaseData.GetType()
                                   .GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                                   .ToDictionary(
                                       prop => "{{" + prop.Name + "}}",
                                       prop => prop.GetValue(serializedCaseData)?.ToString() ?? string.Empty
                                   );

                    using (WordprocessingDocument wordDoc = WordprocessingDocument.Open(memoryStream, true))
                    {
                        Body body = wordDoc.MainDocumentPart.Document.Body;

                        foreach (Paragraph paragraph in body.Descendants<Paragraph>())
                        {
                            var textElements = paragraph.Descendants<Text>().ToList();

                            // Word may split a placeholder across several text runs. The
                            // paragraph's runs are joined so that placeholders match as a whole.
                            string fullParagraphText = string.Join("", textElements.Select(t => t.Text));

                            foreach (var key in dictionary.Keys)
                            {
                                if (fullParagraphText.Contains(key))
                                {
                                    fullParagraphText = fullParagraphText.Replace(key, dictionary[key]);
                                }
                            }
                            // The replaced text is written back over the original runs, position
                            // by position. Each run keeps its old length except the last, which
                            // takes the rest. For example, runs "Dear {{", "Name", "}}," with Name
                            // = Ann give "Dear Ann,". The runs become "Dear An", "n," and "", so
                            // formatting follows character positions.
                            int textIndex = 0;
                            foreach (var textElement in textElements)
                            {
                                int length = textElement == textElements[textElements.Count - 1]
                                    ? Math.Max(textElement.Text.Length, fullParagraphText.Length - textIndex)
                                    : textElement.Text.Length;
                                if (textIndex < fullParagraphText.Length)
                                {
                                    textElement.Text = fullParagraphText.Substring(textIndex, Math.Min(length, fullParagraphText.Length - textIndex));
                                    textIndex += length;
                                }
                                else
                                {
                                    textElement.Text = "";
                                }
                            }
                        }
                        wordDoc.MainDocumentPart.Document.Save();
                    }
                    // `ToArray` runs after the document is disposed, so the saved changes are in
                    // the bytes. If there is no case data, `docxBytes` stays null.
                    docxBytes = memoryStream.ToArray();
                }
            }

            // The filled template becomes a new document for the case, dated now, with a single
            // .docx file. It then goes through the full `CreateAsync` path.
            var model = new PaDocument()
            {
                ClassificationId = request.ClassificationId,
                Classification = request.ClassificationName,
                Case = request.Case,
                Date = DateTime.Now,
                DocType = request.DocumentTypeId,
                Files = new List<PaFile>()
                {
                    new PaFile() {
                        ByteArray =  docxBytes,
                        Name = $"{request.Filename}.docx",
                    }
                }
            };
            var result = await CreateAsync(model, wfApiData, userId);
            return result;
        }

        // returns list of class metadata based on classification nId
        public List<PaTaskMetadata> GetMetaDataByClassificationId(int classificationQId)
        {
            var data = _classificationMetaDataManager.GetMetaDataByClassificationId(classificationQId);

            // The projection is executed immediately by `ToList`.
            return _mapper.ProjectTo<PaTaskMetadata>(data).ToList();
        }

        private async Task<PaDocument> PopulateDocumentData(PaDocument model, WFApiData wFApiData, bool includeStream = true)
        {
            // Replaces any incoming metadata with the stored values for the document's `Id`.
            model.Metadata = _mapper.Map<List<PaTaskMetadata>>(_documentManager.GetDocumentMetadataByQId(model.Id).ToList());

            model.DocTypeDMS = _docTypeManager.GetById(model.DocType)?.AcDocTypeDms ?? null;

            if (model.Metadata != null)
            {
                // For classification-typed metadata, the value holds a classification `AnQid`. The
                // display text is replaced by that classification's type. `Convert.ToInt32` throws
                // on non-numeric text and turns null into 0.
                if (model.Metadata.Any(a => a.Setter == "ltMNClassification"))
                {
                    foreach (var metadata in model.Metadata)
                    {
                        if (metadata.Setter == "ltMNClassification")
                        {
                            var classification = _classificataionManager.GetByQid(Convert.ToInt32(metadata.Value));
                            if (classification != null)
                            {
                                metadata.Display = classification.AcType;
                            }
                        }
                    }
                }
            }

            model.Files = new List<PaFile>();

            var attachmentData = await _pAASApiDocumentClient.GetDocumentAttachments(wFApiData, model.Id.ToString());

            if (attachmentData != null)
            {
                foreach (var attachment in attachmentData.Attachments)
                {
                    byte[] imageData = null;

                    // Only the first attachment's content is downloaded, because `Files` is empty
                    // only before the first add. Later files, and a download that returns an
                    // error, get a null `ByteArray`.
                    if (model.Files.Count == 0 && includeStream)
                    {
                        var imageResponse = await _pAASApiDocumentClient.GetDocumentAttachmentPrint(wFApiData, new DocumentPrintingRequest
                        {
                            DocumentKey = model.Id,
                            AttachmentId = attachment.AttachmentId,
                            AttachmentGuid = attachment.AttachmentGuid
                        });

                        if (imageResponse != null && string.IsNullOrEmpty(imageResponse.Error))
                        {
                            imageData = imageResponse.Stream;
                        }
                    }

                    model.Files.Add(new PaFile
                    {
                        Id = attachment.AttachmentId,
                        DocumentKey = model.Id,
                        Name = attachment.AttachmentName,
                        AttachmentId = attachment.AttachmentId,
                        AttachmentGuid = attachment.AttachmentGuid,
                        ByteArray = imageData
                    });
                    imageData = null;
                }
            }

            // `HasTasks` is set only when the task query has rows. It is looked up by `AcKey`, not
            // by `Id`.
            var taskQuery = _taskManager.GetDocumentTasks(new DocumentTaskListRequest { DocumentId = model.AcKey });
            if (taskQuery != null && taskQuery.Count() > 0)
            {
                model.HasTasks = true;
            }

            return model;
        }


        private void CreateDocumentTaskRecords(PaDocument paDocument, int documentQid, int userId, string acName, int? setItemQid = null, string acStatus = null)
        {
            var startDate = paDocument.Date;
            // With no due date, the calendar entry starts and ends on the document date.
            var dueDate = paDocument.DateDue ?? paDocument.Date;

            var calendarModel = new TPACalendar
            {
                AdDate = DateTime.Now,
                AdDateStart = startDate,
                AdDateEnd = dueDate,
                AnWarningBefore = 0,
                AbWarning = false
            };

            // Creates the calendar record with the extra arguments true and 2 and the given
            // status. The record date is the current time, not the document date.
            int id = _documentManager.AddDocumentRecordIntoCalendar(calendarModel, userId, documentQid, true, 2, acStatus);

            // A non-positive id means the record was not created. All linked records are then
            // skipped and nothing is saved.
            if (id > 0)
            {
                _tPALinkCalendarDocumentsManager.LinkCalendarToDocument(id, documentQid, userId);

                var tTmCalendarModel = new TTmCalendar
                {
                    AcCostDrv = paDocument.Case,
                    AcName = acName,
                    AcLocation = string.Empty,
                    AnUserId = userId,
                    AdTimeIns = DateTime.Now
                };
                // Adds the case-level calendar entry under the same calendar id, using the given
                // name and an empty location.
                _tTmCalendarManager.Create(tTmCalendarModel, id, userId);

                _theChronosManager.CreateDocumentTask(paDocument, startDate, id, userId);

                if (setItemQid.HasValue)
                {
                    // Links the calendar to the originating set item, only in the scenario where a
                    // document was created from a task.
                    _calendarLinkManager.LinkCalendarToItem(id, setItemQid.Value, userId);
                }

                _unitOfWork.Save();
            }
        }
    }
}
