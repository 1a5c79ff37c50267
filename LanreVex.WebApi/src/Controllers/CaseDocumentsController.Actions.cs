/*
 * Exposes case document operations over HTTP to authenticated callers. Each action passes its
 * request to the injected document service and returns that service's result directly. Actions
 * that reach the workflow backend first build a WFApiData from the caller's claims and the session
 * cache, and create and update actions also pass the caller's numeric user id. Every action runs
 * inside a try block. On any exception it logs a structured LogModelOut with the caller's domain,
 * user name, action name, request and message, then returns a fallback value such as null, false,
 * an empty list, a failed DeleteResponse or BadRequest instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Extensions;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Authorize applies to every action, so the claim lookups in each body and catch block run for
    /// an authenticated user. ApiController binds complex parameters from the body and answers 400
    /// on invalid model state before the action runs.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CaseDocumentsController : ControllerBase
    {

        /// <summary>
        /// Each action delegates its data work to this service. The controller itself holds no
        /// state between requests.
        /// </summary>
        private readonly ICaseDocumentService _caseDocumentService;
        /// <summary>
        /// Used only in catch blocks. Each entry is a LogModelOut object rather than a plain
        /// message string.
        /// </summary>
        private readonly ILogger<AuthenticationController> _logger;
        /// <summary>
        /// Passed to UserClaimsHelper.WFApiData together with the user principal to build workflow
        /// connection data for the current caller.
        /// </summary>
        private readonly ISessionCache _sessionCache;

        public CaseDocumentsController(ICaseDocumentService caseDocumentService, ILogger<AuthenticationController> logger, ISessionCache sessionCache)
        {
            _caseDocumentService = caseDocumentService;
            _sessionCache = sessionCache;
            _logger = logger;
        }

        //GET
        [HttpGet]
        public PagedResult<PaDocument> Get([FromQuery] DocumentsListRequest data)
        {
            try
            {
                // AdTimeIns is handed to PrepareSort before the service call, so the request's
                // sort settings are settled before the service reads them.
                data.PrepareSort("AdTimeIns");
                return _caseDocumentService.Get(data);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Action = "CaseDocuments.Get",
                    Request = JsonConvert.SerializeObject(data),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Area = (int)LogAreaType.API,
                    Status = 0
                });
                // A null result is sent by ASP.NET Core as an empty 204 response by default, not
                // as an error status.
                return null;
            }
        }

        //Create
        [HttpPost]
        public async Task<PaDocumentCreateResult?> Create(PaDocument paDocument)
        {
            try
            {
                // Workflow data is rebuilt from claims and the session cache on every call. A
                // failure here is caught and logged like a failure inside the service.
                WFApi.Contracts.WFApiData wfData = UserClaimsHelper.WFApiData(User, _sessionCache);
                int userId = UserClaimsHelper.Id(User);
                return await _caseDocumentService.CreateAsync(paDocument, wfData, userId);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Action = "CaseDocuments.Create",
                    Request = JsonConvert.SerializeObject(paDocument),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Area = (int)LogAreaType.API,
                    Status = 0
                });
                // Setting 500 before returning null lets the client see an error rather than an
                // empty success, unlike Get.
                Response.StatusCode = StatusCodes.Status500InternalServerError;
                return null;
            }

        }

        //Update
        [HttpPost]
        [Route("Update")]
        public async Task<IActionResult> Update(PaDocument paDocument)
        {
            try
            {
                WFApi.Contracts.WFApiData wfData = UserClaimsHelper.WFApiData(User, _sessionCache);
                int userId = UserClaimsHelper.Id(User);
                // The service reports a rejected update with false, which maps to 400. True maps
                // to 200 with no body.
                if (!await _caseDocumentService.UpdateAsync(paDocument, wfData, userId))
                {
                    return BadRequest();
                }
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Action = "CaseDocuments.Update",
                    Request = JsonConvert.SerializeObject(paDocument),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Area = (int)LogAreaType.API,
                    Status = 0
                });
                // Exceptions also map to 400, so the status code alone does not tell a thrown
                // error from a rejected update.
                return BadRequest();
            }

        }

        //GetByQId
        [HttpGet]
        [Route("GetByQId/{qid}")]
        public async Task<PaDocument> GetByQId(int qId)
        {
            try
            {
                // The lookup needs only workflow data and the QId. No user id is passed.
                WFApi.Contracts.WFApiData wfData = UserClaimsHelper.WFApiData(User, _sessionCache);
                return await _caseDocumentService.GetByQIdAsync(qId, wfData);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Action = "CaseDocuments.GetByQId",
                    Request = string.Empty,
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Area = (int)LogAreaType.API,
                    Status = 0
                });
                // The caller receives an empty response rather than an error status when the
                // lookup throws.
                return null;
            }

        }

        //Delete
        [HttpGet]
        [Route("Delete/{docId}")]
        public DeleteResponse Delete(int docId)
        {
            try
            {
                // Only the document id is needed here. The service's DeleteResponse is returned
                // unchanged.
                return _caseDocumentService.Delete(docId);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Action = "CaseDocuments.Delete",
                    Request = docId.ToString(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Area = (int)LogAreaType.API,
                    Status = 0
                });
                // The exception message goes back in Error with IsDeleted false, and the response
                // status stays 200, so the client must check IsDeleted.
                return new DeleteResponse
                {
                    Error = ex.Message,
                    IsDeleted = false
                };
            }

        }

        # region Bulk delete
        [HttpPost]
        [Route("DeleteParams")]
        public ActionResult DeleteParams(DeleteDocumentsParam model)
        {
            try
            {
                // Bulk delete reads only the user id from claims. It builds no workflow data.
                int userId = UserClaimsHelper.Id(User);

                // The service's outcome is not inspected, so Ok is returned whenever DeleteParams
                // completes without throwing.
                _caseDocumentService.DeleteParams(model, userId);

                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Action = "CaseDocuments.DeleteParams",
                    Request = JsonConvert.SerializeObject(model),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Area = (int)LogAreaType.API,
                    Status = 0
                });
                // Any exception from claim lookup or the service ends here as a bare 400.
                return BadRequest();
            }
        }
        #endregion

        [HttpPost]
        [Route("AddDocumentConnection")]
        public bool AddDocumentConnection(AddDocumentConnection doc)
        {
            try
            {
                // The service's boolean becomes the response body.
                return _caseDocumentService.AddDocumentConnection(doc);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Action = "CaseDocuments.AddDocumentConnection",
                    Request = JsonConvert.SerializeObject(doc),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Area = (int)LogAreaType.API,
                    Status = 0
                });
                // A thrown error also yields false, so false covers both a refused connection and
                // a failure.
                return false;
            }
        }

        [HttpGet]
        [Route("GetDocumentTemplates")]
        public async Task<ThemisTemplates?> GetDocumentTemplates()
        {
            try
            {
                // Templates are fetched with the caller's workflow data only.
                WFApi.Contracts.WFApiData wfData = UserClaimsHelper.WFApiData(User, _sessionCache);
                return await _caseDocumentService.GetDocumentTemplatesAsync(wfData);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Action = "CaseDocuments.GetDocumentTemplates",
                    Request = string.Empty,
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Area = (int)LogAreaType.API,
                    Status = 0
                });
                // Returning null here gives the client an empty response, the same as Get on
                // failure.
                return null;
            }

        }

        [HttpPost("CreateDocumentFromTemplate")]
        public async Task<PaDocumentCreateResult?> CreateDocumentFromTemplate(CreateDocumentFromTemplateRequest request)
        {
            try
            {
                WFApi.Contracts.WFApiData wfData = UserClaimsHelper.WFApiData(User, _sessionCache);
                int userId = UserClaimsHelper.Id(User);
                // The argument order here is workflow data, user id, request, unlike CreateAsync,
                // which takes the document first.
                return await _caseDocumentService.CreateDocumentFromTemplateAsync(wfData, userId, request);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Action = "CaseDocuments.CreateDocumentFromTemplate",
                    Request = JsonConvert.SerializeObject(request),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Area = (int)LogAreaType.API,
                    Status = 0
                });
                // Unlike Create, no 500 status is set, so a failed template creation reaches the
                // client as an empty response.
                return null;
            }

        }

        [HttpGet("get-metadata-by-classification/{classificationQId}")]
        public List<PaTaskMetadata> GetMetadataByClassificationId(int classificationQId)
        {
            try
            {
                // The lookup uses only the classification QId. User claims are read only if
                // logging is needed.
                return _caseDocumentService.GetMetaDataByClassificationId(classificationQId);
            }
            catch (Exception ex)
            {
                // The integer QId is serialized to JSON, so the logged request is just the number,
                // for example 42.
                _logger.LogError(new LogModelOut
                {
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Action = "CaseDocuments.GetMetadataByClassificationId",
                    Request = JsonConvert.SerializeObject(classificationQId),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Area = (int)LogAreaType.API,
                    Status = 0
                });
                // An empty list looks to the caller the same as a classification with no metadata.
                return new List<PaTaskMetadata>();
            }
        }

    }
}
