/*
 * Exposes case-document operations over HTTP to authenticated callers, with each action handing
 * its request to exactly one method of the injected document service. Actions that reach the
 * workflow side first build per-user data from the caller's claims and the session cache. Actions
 * that write also pass the caller's user id. Every action catches any exception and writes a
 * structured error entry holding the action name, the caller's domain and user name, and usually
 * the serialized request. It then returns a fallback instead of rethrowing: null, false, an empty
 * list, a failed delete response, or a 400 or 500 status.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Extensions;

namespace LanreVex.WebApi.Controllers;

/// <summary>
/// Because the attribute is on the class, every action requires an authenticated caller, which the
/// User claims reads in each action depend on.
/// </summary>
[Authorize]
[ApiController]
[Route("api/[controller]")]
public class CaseDocumentsController : ControllerBase
{
    /// <summary>
    /// Does all the document work; each action calls one of its methods and adds only claims lookup
    /// and error handling.
    /// </summary>
    private readonly ICaseDocumentService _caseDocumentService;
    private readonly ILogger<AuthenticationController> _logger;
    /// <summary>
    /// Passed together with the User principal to UserClaimsHelper.WFApiData to build the per-user
    /// data that the workflow-backed service calls take.
    /// </summary>
    private readonly ISessionCache _sessionCache;
    /// <summary>
    /// Consulted by Get for read permission before the list query runs.
    /// </summary>
    private readonly IUserAuthV2Service _userAuthService;

    public CaseDocumentsController(ICaseDocumentService caseDocumentService, ILogger<AuthenticationController> logger, ISessionCache sessionCache, IUserAuthV2Service userAuthService)
    {
        _caseDocumentService = caseDocumentService;
        _sessionCache = sessionCache;
        _logger = logger;
        _userAuthService = userAuthService;
    }

    /// <summary>
    /// Returns one page of documents for the filter, paging and sort values bound from the query
    /// string.
    /// </summary>
    [HttpGet]
    public ActionResult<PagedResult<PaDocument>> Get([FromQuery] DocumentsListRequest data)
    {
        // The permission check runs first, so a caller without read rights gets 403 and no sort
        // preparation or query takes place.
        if (!_userAuthService.CanRead("SIFMNEMODOCS"))
        {
            return Forbid();
        }
        try
        {
            // PrepareSort is given a column name and runs before the service call, so any sort
            // state it sets on data is in place when the query reads it.
            data.PrepareSort("AdTimeIns");
            return _caseDocumentService.Get(data);
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "CaseDocuments." + nameof(Get),
                Area = LogArea.Cases,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.Error,
                Message = ex.Message,
                Request = JsonConvert.SerializeObject(data),
                Status = LogCode.NoError,
                UserName = UserClaimsHelper.Username(User)
            });
            // A failed query returns a null value instead of an error status, so the failure shows
            // up only in the log.
            return null!;
        }
    }

    /// <summary>
    /// Creates a document with the caller's workflow data and user id and returns the service's
    /// result object unchanged.
    /// </summary>
    [HttpPost]
    public async Task<PaDocumentCreateResult> Create(PaDocument paDocument)
    {
        try
        {
            var wfApiData = UserClaimsHelper.WFApiData(User, _sessionCache);
            var userId = UserClaimsHelper.Id(User);
            var result = await _caseDocumentService.CreateAsync(paDocument, wfApiData, userId);
            return result;
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "CaseDocuments." + nameof(Create),
                Area = LogArea.Cases,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.Error,
                Message = ex.Message,
                Request = JsonConvert.SerializeObject(paDocument),
                Status = LogCode.NoError,
                UserName = UserClaimsHelper.Username(User)
            });
            // The status is set on Response by hand because the plain return type cannot carry
            // one; the body is then null.
            Response.StatusCode = StatusCodes.Status500InternalServerError;
            return null!;
        }
    }

    /// <summary>
    /// Maps the service's bool to 200 or 400. An exception also ends as 400, so a rejected update
    /// and a failure look the same to the client.
    /// </summary>
    [HttpPost]
    [Route("Update")]
    public async Task<IActionResult> Update(PaDocument paDocument)
    {
        try
        {
            var wfApiData = UserClaimsHelper.WFApiData(User, _sessionCache);
            var userId = UserClaimsHelper.Id(User);
            bool result = await _caseDocumentService.UpdateAsync(paDocument, wfApiData, userId);

            return result ? Ok() : BadRequest();
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "CaseDocuments." + nameof(Update),
                Area = LogArea.Cases,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.Error,
                Message = ex.Message,
                Request = JsonConvert.SerializeObject(paDocument),
                Status = LogCode.NoError,
                UserName = UserClaimsHelper.Username(User)
            });
            return BadRequest();
        }
    }

    /// <summary>
    /// Route values bind case-insensitively, so the {qid} segment fills the qId parameter.
    /// </summary>
    [HttpGet]
    [Route("GetByQId/{qid}")]
    public async Task<PaDocument> GetByQId(int qId)
    {
        try
        {
            var wfApiData = UserClaimsHelper.WFApiData(User, _sessionCache);
            PaDocument response = await _caseDocumentService.GetByQIdAsync(qId, wfApiData);
            return response;
        }
        catch (Exception ex)
        {
            // The requested id is not recorded here; the Request field stays empty.
            _logger.LogError(new LogModelOut
            {
                Action = "CaseDocuments." + nameof(GetByQId),
                Area = LogArea.Cases,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.Error,
                Message = ex.Message,
                Request = string.Empty,
                Status = LogCode.NoError,
                UserName = UserClaimsHelper.Username(User)
            });

            return null!;
        }
    }

    /// <summary>
    /// Deletes a single document by id. On failure it returns a response object carrying the error
    /// rather than a status code.
    /// </summary>
    [HttpGet]
    [Route("Delete/{docId}")]
    public DeleteResponse Delete(int docId)
    {
        try
        {
            return _caseDocumentService.Delete(docId);
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "CaseDocuments." + nameof(Delete),
                Area = LogArea.Cases,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.Error,
                Message = ex.Message,
                Request = docId.ToString(),
                Status = LogCode.NoError,
                UserName = UserClaimsHelper.Username(User)
            });
            // The exception message goes back to the client in Error, with IsDeleted false.
            return new DeleteResponse { Error = ex.Message, IsDeleted = false };
        }
    }

    /// <summary>
    /// Deletes documents matching the criteria in model and passes the caller's id. Success is a
    /// bare 200, since nothing from the service is passed back.
    /// </summary>
    [HttpPost]
    [Route("DeleteParams")]
    public ActionResult DeleteParams(DeleteDocumentsParam model)
    {
        try
        {
            var userId = UserClaimsHelper.Id(User);
            _caseDocumentService.DeleteParams(model, userId);
            return Ok();
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "CaseDocuments." + nameof(DeleteParams),
                Area = LogArea.Cases,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.Error,
                Request = JsonConvert.SerializeObject(model),
                Message = ex.Message,
                Status = LogCode.NoError,
                UserName = UserClaimsHelper.Username(User)
            });
            return BadRequest();
        }
    }

    /// <summary>
    /// Returns the service's bool directly. An exception also yields false, so the client cannot
    /// tell a failed call from a false result.
    /// </summary>
    [HttpPost]
    [Route("AddDocumentConnection")]
    public bool AddDocumentConnection(AddDocumentConnection doc)
    {
        try
        {
            return _caseDocumentService.AddDocumentConnection(doc);
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "CaseDocuments." + nameof(AddDocumentConnection),
                Area = LogArea.Cases,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.Error,
                Request = JsonConvert.SerializeObject(doc),
                Message = ex.Message,
                Status = LogCode.NoError,
                UserName = UserClaimsHelper.Username(User)
            });
            return false;
        }
    }

    /// <summary>
    /// Loads the available document templates using the caller's workflow data.
    /// </summary>
    [HttpGet]
    [Route("GetDocumentTemplates")]
    public async Task<ThemisTemplates> GetDocumentTemplates()
    {
        try
        {
            var wfApiData = UserClaimsHelper.WFApiData(User, _sessionCache);
            var response = await _caseDocumentService.GetDocumentTemplatesAsync(wfApiData);

            return response;
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "CaseDocuments." + nameof(GetDocumentTemplates),
                Area = LogArea.Cases,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.Error,
                Request = string.Empty,
                Message = ex.Message,
                Status = LogCode.NoError,
                UserName = UserClaimsHelper.Username(User)
            });
            return null!;
        }
    }

    /// <summary>
    /// Note the argument order: unlike CreateAsync, the workflow data and user id come before the
    /// request.
    /// </summary>
    [HttpPost("CreateDocumentFromTemplate")]
    public async Task<PaDocumentCreateResult> CreateDocumentFromTemplate(CreateDocumentFromTemplateRequest request)
    {
        try
        {
            var wfApiData = UserClaimsHelper.WFApiData(User, _sessionCache);
            var userId = UserClaimsHelper.Id(User);
            var result = await _caseDocumentService.CreateDocumentFromTemplateAsync(wfApiData, userId, request);

            return result;
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "CaseDocuments." + nameof(CreateDocumentFromTemplate),
                Area = LogArea.Cases,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.Error,
                Message = ex.Message,
                Request = JsonConvert.SerializeObject(request),
                Status = LogCode.NoError,
                UserName = UserClaimsHelper.Username(User)
            });
            return null!;
        }
    }

    /// <summary>
    /// Returns the metadata entries defined for a classification id.
    /// </summary>
    [HttpGet("get-metadata-by-classification/{classificationQId}")]
    public List<PaTaskMetadata> GetMetadataByClassificationId(int classificationQId)
    {
        try
        {
            return _caseDocumentService.GetMetaDataByClassificationId(classificationQId);
        }
        catch (Exception ex)
        {
            // Serializing the int writes its digits, so an id of 42 is logged as 42.
            _logger.LogError(new LogModelOut
            {
                Action = "CaseDocuments." + nameof(GetMetadataByClassificationId),
                Area = LogArea.Cases,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.Error,
                Message = ex.Message,
                Request = JsonConvert.SerializeObject(classificationQId),
                Status = LogCode.NoError,
                UserName = UserClaimsHelper.Username(User)
            });
            // The collection expression builds an empty List, so a failure looks the same to
            // callers as a classification with no metadata.
            return [];
        }
    }
}
