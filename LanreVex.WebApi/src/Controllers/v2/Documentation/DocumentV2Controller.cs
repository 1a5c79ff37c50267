/*
 * Serves HTTP endpoints under api/v2/documentation/document to list, read, create, update,
 * soft-delete, restore and permanently delete documents, run workflows on them and answer lookups.
 * Each changing action first checks module rights and granules through the user auth service. It
 * then loads the document through the authorizing manager call (GetByQIdAuth) and checks its
 * permission before changing anything. New documents and attachments are created through the PAAS
 * document client; the local row is then fetched by the returned key, updated through the document
 * manager and persisted with a unit-of-work Save. Reads map entities to PaDocument with AutoMapper
 * and fill in metadata, storage and task data. Failures are caught per action and logged as a
 * LogModelOut with the serialized request.
 */
using AutoMapper;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers.v2.Documentation;
/// <summary>KONTROLER ZA DOKUMENTE</summary>
[Authorize]
[Route("api/v2/documentation/document")]
[ApiController]
public class DocumentV2Controller : ControllerBase
{
    /// <summary>
    /// Used both through authorizing lookups (GetByQIdAuth, GetDocumentsAuth), which drive the
    /// permission checks, and through plain lookups (GetByQId, GetById), which fetch the row that
    /// is then changed.
    /// </summary>
    private readonly ITmnDocumentManager _documentManager;
    private readonly ILogger<DocumentV2Controller> _logger;
    private readonly IMapper _mapper;
    private readonly IUserAuthV2Service _userAuthService;
    private readonly ITHeSetSubjContactManager _tHeSetSubjContactManager;
    private readonly IVMnStorageManager _vmnStorageManager;
    private readonly IDocTypeManager _docTypeManager;
    private readonly IClassificationManager _classificationManager;
    private readonly IPAASApiDocumentClient _pAASApiDocumentClient;
    /// <summary>
    /// Combined with User in UserClaimsHelper.WFApiData to build the caller data passed to every
    /// PAAS and workflow client call.
    /// </summary>
    private readonly ISessionCache _sessionCache;
    private readonly ITaskManager _taskManager;
    /// <summary>
    /// Each changing action calls Save after its manager updates; DeleteDocuments calls it once per
    /// id rather than once per batch.
    /// </summary>
    private readonly IUnitOfWork _unitOfWork;
    private readonly IDocumentTypeManager _documentTypeManager;
    private readonly IWFApiPrintingClient _wFApiPrintingClient;
    private readonly IDocumentMetaDataService _documentMetaDataService;
    private readonly IAuthorizationManager _authorizationManager;
    private readonly IDocTypeStatusManager _docTypeStatusManager;

    /// <summary>CTOR</summary>
    /// <param name="documentManager"></param>
    /// <param name="logger"></param>
    /// <param name="mapper"></param>
    /// <param name="userAuthService"></param>
    /// <param name="tHeSetSubjContactManager"></param>
    /// /// <param name="vmnStorageManager"></param>
    /// <param name="docTypeManager"></param>
    /// <param name="classificationManager"></param>
    /// <param name="pAASApiDocumentClient"></param>
    /// <param name="sessionCache"></param>
    /// <param name="taskManager"></param>
    /// <param name="unitOfWork"></param>
    /// <param name="documentTypeManager">DocumentType manager</param>
    /// <param name="wFApiPrintingClient">WFApiPrintingClient</param>
    /// <param name="documentMetaDataService">DocumentMetaDataService</param>
    /// <param name="authorizationManager">AuthorizationManager</param>
    /// <param name="docTypeStatusManager"></param>
    public DocumentV2Controller(
        ITmnDocumentManager documentManager,
        ILogger<DocumentV2Controller> logger,
        IMapper mapper,
        IUserAuthV2Service userAuthService,
        ITHeSetSubjContactManager tHeSetSubjContactManager,
        IVMnStorageManager vmnStorageManager,
        IDocTypeManager docTypeManager,
        IClassificationManager classificationManager,
        IPAASApiDocumentClient pAASApiDocumentClient,
        ISessionCache sessionCache,
        ITaskManager taskManager,
        IUnitOfWork unitOfWork,
        IDocumentTypeManager documentTypeManager,
        IWFApiPrintingClient wFApiPrintingClient,
        IDocumentMetaDataService documentMetaDataService,
        IAuthorizationManager authorizationManager,
        IDocTypeStatusManager docTypeStatusManager)
    {
        _documentManager = documentManager;
        _mapper = mapper;
        _logger = logger;
        _userAuthService = userAuthService;
        _tHeSetSubjContactManager = tHeSetSubjContactManager;
        _vmnStorageManager = vmnStorageManager;
        _docTypeManager = docTypeManager;
        _classificationManager = classificationManager;
        _pAASApiDocumentClient = pAASApiDocumentClient;
        _sessionCache = sessionCache;
        _taskManager = taskManager;
        _unitOfWork = unitOfWork;
        _documentTypeManager = documentTypeManager;
        _wFApiPrintingClient = wFApiPrintingClient;
        _documentMetaDataService = documentMetaDataService;
        _authorizationManager = authorizationManager;
        _docTypeStatusManager = docTypeStatusManager;
    }

    /// <summary>
    /// Vraca dokumente
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    [HttpPost, Route("list")]
    public ActionResult<PagedResult<PaDocument>> List(DocumentsListRequest data)
    {
        try
        {
            // The list check accepts the B2B, DistributeToDepartment and DocumentWr granules but
            // not DocumentTo, so a DocumentTo-only user gets 403 here while CanAccessDocuments
            // would let them open a single document.
            if (!CanAccessDocumentList())
                return StatusCode(403);

            // For B2B users the subject filter is overwritten with the subject of the contact row
            // whose AnQid equals the current user's qid, whatever the client sent; if no contact
            // row matches, SubjectId becomes the default value of AcSubject.
            if (_userAuthService.HasGranule(SifConstants.Granules.B2B))
            {
                var user = _tHeSetSubjContactManager.Get().Where(x => x.AnQid == _userAuthService.Get().UserQid).Select(x => x.AcSubject).FirstOrDefault();
                data.SubjectId = user;
            }

            // The sort is prepared before querying so that Paginate works on ordered rows;
            // AdTimeIns is the column handed to PrepareSort.
            data.PrepareSort("AdTimeIns");

            var documentsAuth = _documentManager.GetDocumentsAuth(data);

            // TotalItems counts the whole authorized, filtered set while Items holds only the
            // requested page, so 53 matching rows with a page size of 20 gives TotalItems 53 and
            // at most 20 items.
            return new PagedResult<PaDocument>
            {
                TotalItems = documentsAuth.Count(),
                Items = _mapper.Map<List<PaDocument>>(documentsAuth.Paginate(data))
            };
        }
        catch (Exception ex)
        {
            // Every action logs the same shape: fixed Area 1, LogLevel 4 and Status 0, the action
            // name, the user's domain and name, the exception message and the JSON of the request.
            _logger.LogError(new LogModelOut { Action = "DocumentV2.List", Area = 1, Domain = UserClaimsHelper.Domain(User), LogLevel = 4, Message = ex.Message, Request = Newtonsoft.Json.JsonConvert.SerializeObject(data), Status = 0, UserName = UserClaimsHelper.Username(User) });
            return null;
        }
    }

    /// <summary>
    /// Vraca dokument.
    /// </summary>
    /// <param name="qId"></param>
    /// <returns></returns>
    [HttpGet, Route("{qid?}")]
    public ActionResult<PaDocument> Get(int? qId)
    {
        // A null qId yields a blank template rather than a stored document; see GetDocument.
        return GetDocument(qId);
    }

    /// <summary>
    /// Creates new document
    /// </summary>
    /// <param name="dto"></param>
    /// <returns></returns>
    [HttpPost]
    public async Task<ActionResult<PaDocumentCreateResult>> Create(DocumentDtoV2 dto)
    {
        try
        {
            if (!CanCreateDocument())
                return Forbid();

            // The DTO conversion must give a document with a classification, doc type and subject,
            // otherwise the request fails with 400 before any remote call is made.
            var document = dto.toPaDocument();
            if (document == null || document.ClassificationId == null || document.DocType == null || document.Subject == null)
            {
                return BadRequest();
            }

            // GetDocumentStorage returns a storage only when the classification's storage is
            // marked as not supporting file loading; in that case the call ends with an error
            // result (HTTP 200) that carries the storage so the client can show it.
            var documentStorage = GetDocumentStorage(document);
            if (documentStorage != null && !documentStorage.AllowsFileLoading)
            {
                return new PaDocumentCreateResult { Error = "FILE_LOADING_UNSUPPORTED", DocumentStorage = documentStorage };
            }

            var newDocument = _mapper.Map<CreateDocumentRequest>(document);
            // The document date is sent to PAAS as metadata in the form p_dDate= followed by eight
            // digits: year, month and day with no separators.
            newDocument.DocumentMetaData = "p_dDate=" + document.Date.ToString("yyyyMMdd");

            var newDocumentResponse = await _pAASApiDocumentClient.CreateNewDocument(UserClaimsHelper.WFApiData(User, _sessionCache), newDocument);
            // A null PAAS response ends the call with PAAS_ERROR before any local row is touched.
            if (newDocumentResponse == null)
            {
                return new PaDocumentCreateResult { Error = "PAAS_ERROR" };
            }

            // The fields from the request are mapped onto the row PAAS created, found by the
            // returned DocumentKey, and saved before attachments are uploaded, so the document
            // exists even if every attachment fails.
            var documentToUpdate = _mapper.Map(document, _documentManager.GetByQId(newDocumentResponse.DocumentKey));
            _documentManager.Update(documentToUpdate, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            var attachmentErrors = new List<CreateAttachmentError>();

            if (document.Files != null && document.Files.Any())
            {
                // Files are uploaded one by one; a failed upload is collected as an error instead
                // of stopping the loop, and a null response is neither collected nor treated as an
                // error.
                foreach (var file in document.Files)
                {
                    var newAttachmentResponse = await _pAASApiDocumentClient.CreateNewAttachment(UserClaimsHelper.WFApiData(User, _sessionCache), new CreateAttachmentRequest { DocumentKey = newDocumentResponse.DocumentKey, attachmentFileName = file.Name, FileAttached = "true" }, file.ByteArray);
                    if (newAttachmentResponse != null && newAttachmentResponse.Error != null)
                    {
                        attachmentErrors.Add(_mapper.Map<CreateAttachmentError>(newAttachmentResponse.Error));
                    }
                }
            }

            // The row is read again after the uploads so the result reflects the state after the
            // attachments were added.
            var updatedDocument = _documentManager.GetByQId(newDocumentResponse.DocumentKey);
            if (updatedDocument == null)
            {
                return null;
            }

            var response = _mapper.Map<PaDocumentCreateResult>(updatedDocument);
            // An empty error list is sent as null, so clients can test the property for presence
            // rather than length.
            response.AttachmentPaasErrors = attachmentErrors.Count > 0 ? attachmentErrors : null;

            return response;
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut { Action = "DocumentV2.Create", Area = 1, Domain = UserClaimsHelper.Domain(User), LogLevel = 4, Message = ex.Message, Request = Newtonsoft.Json.JsonConvert.SerializeObject(dto), Status = 0, UserName = UserClaimsHelper.Username(User) });
            return BadRequest(ex.Message);
        }
    }

    /// <summary>
    /// Updates existing document
    /// </summary>
    /// <param name="dto"></param>
    /// <returns></returns>
    [HttpPut]
    public ActionResult Update(DocumentDtoV2 dto)
    {
        try
        {
            var document = dto.toPaDocument();
            // Permission is taken from the authorizing lookup by Id, while the row actually
            // changed below is fetched by AcKey through GetById.
            var dbDocument = _documentManager.GetByQIdAuth(document.Id);

            if (dbDocument == null)
            {
                return NotFound();
            }

            var mappedDocument = _mapper.Map<PaDocument>(dbDocument);

            // Requires write permission on this document and also rejects users whose only granule
            // is DocumentTo, even if the document permission would allow writing.
            if (!_userAuthService.CanWriteDocument(mappedDocument.Permission) || _userAuthService.HasOnlyGranule(SifConstants.Granules.DocumentTo))
                return Forbid();

            _documentManager.Update(_mapper.Map(document, _documentManager.GetById(document.AcKey)!), UserClaimsHelper.Id(User));

            // Metadata is updated only when the request carries some; if that update reports
            // failure the action returns 400 before Save is reached.
            if (document.Metadata != null && document.Metadata.Any())
            {
                var metadataSuccessfullyChanged = _documentManager.UpdateDocumentMetadata(document);
                if (!metadataSuccessfullyChanged)
                {
                    return BadRequest();
                }
            }

            _unitOfWork.Save();

            return Ok();
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut { Action = "DocumentV2.Update", Area = 1, Domain = UserClaimsHelper.Domain(User), LogLevel = 4, Message = ex.Message, Request = Newtonsoft.Json.JsonConvert.SerializeObject(dto), Status = 0, UserName = UserClaimsHelper.Username(User) });
            return BadRequest(ex.Message);
        }

    }
    /// <summary>
    /// Sets or clears the soft-delete flag for a batch. IsDeleted true needs the delete right on
    /// the documents module; false (restore) needs the delete right on the trash module.
    /// </summary>
    [HttpPost, Route("delete-params")]
    public ActionResult DeleteParams(DeleteDocumentsParam model)
    {
        try
        {
            if ((model.IsDeleted && !CanDeleteDocuments())
                || (!model.IsDeleted && !CanRestoreDeletedDocuments()))
                return Forbid();

            // The first pass checks every id before any change, so one unreadable or non-writable
            // document rejects the whole batch with nothing modified.
            foreach (var id in model.Ids)
            {
                var dbDocument = _documentManager.GetByQIdAuth(id);
                if (dbDocument == null)
                    return Forbid();

                var mappedDocument = _mapper.Map<PaDocument>(dbDocument);
                if (!_userAuthService.CanWriteDocument(mappedDocument.Permission))
                    return Forbid();
            }

            foreach (var id in model.Ids)
            {
                var document = _documentManager.GetByQId(id);

                // The deleted flag is stored as the string "T" or "F", and the pass ends with one
                // Save covering all ids.
                document.AcDeleted = model.IsDeleted ? "T" : "F";

                _documentManager.Update(document, UserClaimsHelper.Id(User));
            }

            _unitOfWork.Save();

            return Ok();
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut { Action = "DocumentV2.DeleteParams", Area = 1, Domain = UserClaimsHelper.Domain(User), LogLevel = 4, Message = ex.Message, Request = Newtonsoft.Json.JsonConvert.SerializeObject(model), Status = 0, UserName = UserClaimsHelper.Username(User) });
            return BadRequest();
        }
    }

    /// <summary>
    /// Brise dokument
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    [HttpPost, Route("delete-documents")]
    public ActionResult<DeleteResponse> DeleteDocuments(DeleteDocumentsParam model)
    {
        // Permanent deletion requires the same trash-module delete right as restoring.
        if (!CanPermanentlyDeleteDocuments())
            return Forbid();

        var result = new DeleteResponse();
        try
        {
            // Every id is checked first; a single document whose AcPermission is not "3" stops the
            // batch with INVALID_PERMISSION and nothing is deleted.
            foreach (var id in model.Ids)
            {
                var dbDocument = _documentManager.GetByQIdAuth(id);

                if (dbDocument.AcPermission != "3")
                {
                    result.Error = "INVALID_PERMISSION";
                    result.IsDeleted = false;
                    return result;
                }
            }

            // Save runs after each deletion, so if a later id throws, the earlier ones stay
            // deleted while the response reports IsDeleted false with the exception message.
            foreach (var id in model.Ids)
            {
                _documentManager.DeleteByQId(id);
                _unitOfWork.Save();
                result.IsDeleted = true;
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut { Action = "DocumentV2.DeleteDocuments", Area = 1, Domain = UserClaimsHelper.Domain(User), LogLevel = 4, Message = ex.Message, Request = Newtonsoft.Json.JsonConvert.SerializeObject(model), Status = 0, UserName = UserClaimsHelper.Username(User) });
            result.Error = ex.Message;
            result.IsDeleted = false;
        }
        return result;
    }

    /// <summary>
    /// Vraca idduljenog/preethodnog dokumenta
    /// </summary>
    /// <param name="acKey"></param>
    /// <param name="docType"></param>
    /// <param name="isPrevious"></param>
    /// <returns></returns>
    [HttpGet, Route("neighbour")]
    public ActionResult<PaDocument> GetNeighbour(string acKey, string docType, bool isPrevious = true)
    {
        if (!CanAccessDocuments())
            return Forbid();

        // The manager signals "no neighbour" with -1, which this action turns into an empty
        // result; otherwise the neighbour goes through the same checks and enrichment as Get.
        var neighbourDocumentId = _documentManager.GetNeighbourDocumentId(acKey, docType, isPrevious);

        if (neighbourDocumentId == -1)
            return null;
        return GetDocument(neighbourDocumentId);
    }

    [HttpPost, Route("run-document-workflow")]
    public async Task<ActionResult<PaasSendEInvoiceResponse>> RunDocumentWorkflow(RunWorkflowForDocument data)
    {
        try
        {
            if (!CanRunWorkflow())
                return Forbid();

            WorkflowForDocumentResponse res = new WorkflowForDocumentResponse();
            // There are three modes. A non-empty Items list runs the workflow for several
            // documents; otherwise a null DocumentId runs it by identify alone; otherwise it runs
            // for that single document.
            if (data.Items != null && data.Items.Count > 0)
            {
                // The database name is wrapped in square brackets before being passed to the
                // workflow client, for example Prod becomes [Prod].
                var databaseName = "[" + _authorizationManager.GetDatabaseName() + "]";
                res = await _wFApiPrintingClient.RunWorkflowForDocuments(UserClaimsHelper.WFApiData(User, _sessionCache), data.WorkflowId, _mapper.Map<List<WorkflowForDocumentItems>>(data.Items), databaseName);
            }
            else
            {
                if (data.DocumentId == null)
                {
                    // Running by identify returns a different response type, which is mapped to
                    // WorkflowForDocumentResponse so the error and instance-key handling below
                    // applies to all three modes.
                    res = _mapper.Map<WorkflowForDocumentResponse>(await _wFApiPrintingClient.RunWorkflowByIdentify(UserClaimsHelper.WFApiData(User, _sessionCache), data.WorkflowId));
                }
                else
                {
                    res = await _wFApiPrintingClient.RunWorkflowForDocument(UserClaimsHelper.WFApiData(User, _sessionCache), data.DocumentId, data.WorkflowId);
                }
            }

            if (res != null)
            {
                // When both are present, the workflow variables' ErrorMessages take precedence
                // over the top-level Error in the returned message.
                if (!String.IsNullOrEmpty(res.Error) || (res.Variables != null && !String.IsNullOrEmpty(res.Variables.ErrorMessages)))
                {
                    return new PaasSendEInvoiceResponse { Error = res.Variables != null && !String.IsNullOrEmpty(res.Variables.ErrorMessages) ? res.Variables.ErrorMessages : res.Error };
                }
            }

            if (res != null && !String.IsNullOrEmpty(res.WorkflowInstanceKeys))
            {
                // WorkflowInstanceKeys must parse as a single integer; a value that does not parse
                // throws, which the catch below logs before the action returns null.
                var tpaTask = _taskManager.GetLastTaskByWorkflowInstanceKey(Int32.Parse(res.WorkflowInstanceKeys));

                // NextTaskId is filled only when the workflow instance's last task belongs to the
                // current user, so it is null when that task goes to someone else or no task
                // exists.
                return new PaasSendEInvoiceResponse { WorkflowInstanceKey = res.WorkflowInstanceKeys, NextTaskId = UserClaimsHelper.Id(User) == tpaTask?.AnUserId ? tpaTask.AnId : null };
            }
        }
        catch (Exception ex)
        {
            // Only DocumentId and WorkflowId are logged, not the Items list used in batch mode.
            _logger.LogError(new LogModelOut { Action = "DocumentV2.RunDocumentWorkflow", Area = 1, Domain = UserClaimsHelper.Domain(User), LogLevel = 4, Message = ex.Message, Request = Newtonsoft.Json.JsonConvert.SerializeObject(new { DocumentId = data.DocumentId.ToString(), WorkflowId = data.WorkflowId.ToString() }), Status = 0, UserName = UserClaimsHelper.Username(User) });
        }
        // Reached when the run produced no instance key or an exception was caught, giving an
        // empty result.
        return null;
    }

    [HttpGet, Route("meta-data-setter-lookup")]
    public async Task<DocumentMetaDataLookupResult> MetaDataSetterLookup(string setterType, string find)
    {
        // The setter type and search text are passed straight to the metadata service together
        // with the caller's workflow data.
        var lookup = await _documentMetaDataService.MetaDataLookup(UserClaimsHelper.WFApiData(User, _sessionCache), setterType, find);
        return lookup;
    }

    [HttpGet("form-filters")]
    public DocumentsFormFiltersDto GetFormFilters()
    {
        // ProjectTo applies the mapping to the query returned by GetDocumentTypes, so only the
        // mapped columns are materialized by ToList.
        return new DocumentsFormFiltersDto
        {
            DocType = _mapper.ProjectTo<DocumentsDocType>(this._documentTypeManager.GetDocumentTypes()).ToList()
        };
    }

    [HttpPost, Route("create-document-and-add-connection")]
    public async Task<ActionResult> CreateDocumentAndAddConnection(CreateDocumentAndConnection data)
    {
        try
        {
            // Creating a new document needs the module create right; attaching to an existing
            // DocumentKey needs write permission on that document instead, with DocumentTo-only
            // users rejected as in Update.
            if (!data.DocumentKey.HasValue && !CanCreateDocument())
                return Forbid();

            if (data.DocumentKey.HasValue)
            {
                var dbDocument = _documentManager.GetByQIdAuth(data.DocumentKey.Value);
                if (dbDocument == null || !_userAuthService.CanWriteDocument(_mapper.Map<PaDocument>(dbDocument).Permission) || _userAuthService.HasOnlyGranule(SifConstants.Granules.DocumentTo))
                    return Forbid();
            }

            var documentKey = data.DocumentKey;

            if (!data.DocumentKey.HasValue)
            {
                // The doc type is found by its code and assumed to exist; its classification is
                // used when the request gives none, and its DMS code becomes the PAAS document
                // type.
                var docType = _docTypeManager.Get().FirstOrDefault(x => x.AcDocType == data.DocType)!;
                var newDocumentResponse = await _pAASApiDocumentClient.CreateNewDocument(UserClaimsHelper.WFApiData(User, _sessionCache), new CreateDocumentRequest
                {
                    ClassificationId = data.ClassificationId == null ? docType.AnClassificationId : data.ClassificationId,
                    DocumentType = docType.AcDocTypeDms,
                    documentSubject = data.Subject
                });

                if (newDocumentResponse == null)
                {
                    return BadRequest();
                }

                documentKey = newDocumentResponse.DocumentKey;

                // The new row is updated with the current user's id and saved at once, before
                // attachments are added or the connection is made.
                var document = _documentManager.GetByQId(newDocumentResponse.DocumentKey);
                _documentManager.Update(document, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
            }

            var attachmentErrors = new List<CreateAttachmentPaasError>();

            if (data.Files != null)
            {
                foreach (var file in data.Files)
                {
                    // documentKey is set here either from the request or from the PAAS response,
                    // since a failed creation has already returned.
                    var newAttachmentResponse = await _pAASApiDocumentClient.CreateNewAttachment(UserClaimsHelper.WFApiData(User, _sessionCache), new CreateAttachmentRequest { DocumentKey = documentKey!.Value, attachmentFileName = file.Name, FileAttached = "true" }, file.ByteArray);
                    if (newAttachmentResponse != null && newAttachmentResponse.Error != null)
                    {
                        attachmentErrors.Add(newAttachmentResponse.Error);
                    }
                }
            }

            // The connection links the request's AcKey to the document with an empty form name,
            // whether the document is new or existing.
            _documentManager.AddDocumentConnections(new AddDocumentConnection { AcKey = data.AcKey, DocumentQid = documentKey!.Value, FormName = string.Empty });

            // Title and status only overwrite stored values when non-empty; an empty or missing
            // value keeps what the row already has.
            if (!string.IsNullOrEmpty(data.Title) || !string.IsNullOrEmpty(data.Status))
            {
                var dmsDocument = _documentManager.GetByQId(documentKey.Value);
                dmsDocument.AcTitle = !string.IsNullOrEmpty(data.Title) ? data.Title : dmsDocument.AcTitle;
                dmsDocument.AcStatus = !string.IsNullOrEmpty(data.Status) ? data.Status : dmsDocument.AcStatus;
                _documentManager.Update(dmsDocument, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
            }

            // Returns 200 with null when every attachment succeeded, otherwise the raw PAAS
            // attachment errors.
            return Ok(attachmentErrors.Count > 0 ? attachmentErrors : null);
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut { Action = "DocumentV2.CreateDocumentAndAddConnection", Area = 1, Domain = UserClaimsHelper.Domain(User), LogLevel = 4, Message = ex.Message, Request = Newtonsoft.Json.JsonConvert.SerializeObject(data), Status = 0, UserName = UserClaimsHelper.Username(User) });
            return BadRequest(ex.Message);
        }
    }

    #region Private methods

    /// <summary>
    /// Vraca dokument model.
    /// </summary>
    /// <param name="tmnDocument"></param>
    /// <param name="document"></param>
    private void SetDocumentData(TMnDocumentsAuth tmnDocument, PaDocument document)
    {
        // Enriches a mapped document in a fixed order: metadata, then storage from the entity's
        // storage qid, then the DMS doc type code, then whether any tasks exist for its AcKey.
        SetDocumentMetaData(document);
        SetDocumentStorage(document, tmnDocument.AnStorageQid);
        document.DocTypeDMS = _docTypeManager.GetById(document.DocType)?.AcDocTypeDms;

        var tasks = _taskManager.GetDocumentTasks(new DocumentTaskListRequest { DocumentId = document.AcKey });
        document.HasTasks = tasks != null && tasks.Any();
    }

    /// <summary>
    /// Postavi meta podatke dokumenta
    /// </summary>
    private void SetDocumentMetaData(PaDocument document)
    {
        // For metadata set by the classification setter, Value is read as a classification qid and
        // Display is replaced with its description; a non-numeric Value makes Convert.ToInt32
        // throw, which GetDocument's catch handles.
        document.Metadata = _mapper.Map<List<PaTaskMetadata>>((_documentManager.GetDocumentMetadataByQId(document.Id)).ToList());

        if (document.Metadata != null)
        {
            if (document.Metadata.Any(a => a.Setter == SifConstants.Setters.MnClassification))
            {
                foreach (var metadata in document.Metadata)
                {
                    if (metadata.Setter == SifConstants.Setters.MnClassification)
                    {
                        var classification = _classificationManager.GetByQid(Convert.ToInt32(metadata.Value));
                        if (classification != null)
                        {
                            metadata.Display = classification.AcDescription;
                        }
                    }
                }
            }
        }
    }

    private void SetDocumentStorage(PaDocument document, int storageQid)
    {
        // Finds the storage by qid and computes AllowsFileLoading from its guid; an unknown qid
        // leaves DocumentStorage null.
        document.DocumentStorage = _vmnStorageManager.Get().Where(x => x.AnQid == storageQid)
            .Select(x => new PaDocumentStorage { Qid = x.AnQid, Name = x.AcName, Description = x.AcDescription, AllowsFileLoading = StorageHelper.AllowsFileLoading(x.AcGuid) })
            .FirstOrDefault();
    }

    private PaDocumentStorage GetDocumentStorage(PaDocument document)
    {
        if (document.ClassificationId != null)
        {
            // Looks up the storage that the requested classification points to; without a
            // classification no storage is returned.
            var storageQid = (int?)_classificationManager.Get().Where(x => x.AnQid == document.ClassificationId).Select(x => x.AnStorageQid).FirstOrDefault();
            if (storageQid != null)
            {
                // Only a storage whose guid equals StorageHelper.FileLoadingUnsupported is
                // returned, so for any other storage the result is null and Create goes ahead.
                return _vmnStorageManager.Get().Where(x => x.AcGuid == StorageHelper.FileLoadingUnsupported && x.AnQid == storageQid)
                    .Select(x => new PaDocumentStorage { Qid = x.AnQid, Name = x.AcName, Description = x.AcDescription, AllowsFileLoading = StorageHelper.AllowsFileLoading(x.AcGuid) })
                    .FirstOrDefault();
            }
        }
        return null;
    }

    /// <summary>
    /// User can access Documents screen
    /// </summary>
    /// <returns></returns>
    private bool CanAccessDocuments()
    {
        // Needs read right on the documents module. Users with no granules pass; users with
        // granules need at least one of B2B, DistributeToDepartment, DocumentWr or DocumentTo.
        if (_userAuthService.CanRead(SifConstants.GuiIdentifiers.ModuleDocuments))
        {
            if (_userAuthService.HasAnyGranule())
            {
                return _userAuthService.HasAnyGranules(new List<string> { SifConstants.Granules.B2B, SifConstants.Granules.DistributeToDepartment, SifConstants.Granules.DocumentWr, SifConstants.Granules.DocumentTo });
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// User can access Documents list
    /// </summary>
    /// <returns></returns>
    private bool CanAccessDocumentList()
    {
        // Same as CanAccessDocuments but without DocumentTo among the accepted granules.
        if (_userAuthService.CanRead(SifConstants.GuiIdentifiers.ModuleDocuments))
        {
            if (_userAuthService.HasAnyGranule())
            {
                return _userAuthService.HasAnyGranules(new List<string> { SifConstants.Granules.B2B, SifConstants.Granules.DistributeToDepartment, SifConstants.Granules.DocumentWr });
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// User can create Document
    /// </summary>
    /// <returns></returns>
    private bool CanCreateDocument()
    {
        // Same granule rule as the list check, but it needs write rather than read right on the
        // documents module.
        if (_userAuthService.CanWrite(SifConstants.GuiIdentifiers.ModuleDocuments))
        {
            if (_userAuthService.HasAnyGranule())
            {
                return _userAuthService.HasAnyGranules(new List<string> { SifConstants.Granules.B2B, SifConstants.Granules.DistributeToDepartment, SifConstants.Granules.DocumentWr });
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// User can delete Document
    /// </summary>
    /// <returns></returns>
    private bool CanDeleteDocuments()
    {
        // B2B users are always excluded; others need delete right on the documents module.
        return !_userAuthService.HasGranule(SifConstants.Granules.B2B)
            && _userAuthService.CanDelete(SifConstants.GuiIdentifiers.ModuleDocuments);
    }

    /// <summary>
    /// User can restore deleted documents
    /// </summary>
    /// <returns></returns>
    private bool CanRestoreDeletedDocuments()
    {
        // Restoring uses the delete right of the trash module, not of the documents module.
        return !_userAuthService.HasGranule(SifConstants.Granules.B2B)
            && _userAuthService.CanDelete(SifConstants.GuiIdentifiers.ModuleDocumentsTrash);
    }

    /// <summary>
    /// User can permanently delete documents
    /// </summary>
    /// <returns></returns>
    private bool CanPermanentlyDeleteDocuments()
    {
        // Makes the same check as CanRestoreDeletedDocuments, so any user able to restore can also
        // delete permanently.
        return !_userAuthService.HasGranule(SifConstants.Granules.B2B)
            && _userAuthService.CanDelete(SifConstants.GuiIdentifiers.ModuleDocumentsTrash);
    }

    /// <summary>
    /// User can run workflow
    /// </summary>
    /// <returns></returns>
    private bool CanRunWorkflow()
    {
        // Checks no module right; it only excludes users holding the B2B or DocumentWr granule.
        return !_userAuthService.HasGranule(SifConstants.Granules.B2B) && !_userAuthService.HasGranule(SifConstants.Granules.DocumentWr);
    }

    private ActionResult<PaDocument> GetDocument(int? qId)
    {
        // Without a qId a blank template is returned, dated now, with the current user as clerk
        // and Delete permission, so the unsaved form carries full rights.
        if (!qId.HasValue)
        {
            var date = DateTime.Now;
            return new PaDocument
            {
                Date = date,
                ClerkId = UserClaimsHelper.Id(User),
                Clerk = _userAuthService.Get().WorkerCode,
                Permission = Permissions.DocumentPermission.Delete
            };
        }

        try
        {
            // The authorizing lookup returning null gives 404; a found document the user may not
            // read gives 403 before any enrichment queries run.
            var tmnDocument = _documentManager.GetByQIdAuth(qId.Value);
            if (tmnDocument == null)
            {
                return StatusCode(404);
            }

            var document = _mapper.Map<PaDocument>(tmnDocument);

            if (!_userAuthService.CanReadDocument(document.Permission))
                return StatusCode(403);

            SetDocumentData(tmnDocument, document);
            return document;
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut { Action = "DocumentV2.Get", Area = 1, Domain = UserClaimsHelper.Domain(User), LogLevel = 4, Message = ex.Message, Request = string.Empty, Status = 0, UserName = UserClaimsHelper.Username(User) });
            return null;
        }
    }

    [HttpGet("doc-type-status-lookup")]
    public List<PaDocTypeStatus> DocTypeStatusLookup(string search)
    {
        var lookup = _docTypeStatusManager.LookupForDMS(search);
        // A null lookup result becomes an empty list, so clients always receive an array.
        return lookup != null ? _mapper.Map<List<PaDocTypeStatus>>(lookup) : new List<PaDocTypeStatus>();
    }
    #endregion
}
